namespace DraraRel.Configuration.Interfaces;

/// <summary>
/// Marks a class as one of the DNS Agent's common options, bound from its ConfigurationKey section.
/// </summary>
public interface ISellalixCommonOption
{
}
