using System;
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Internal.Helpers;

internal class JsonWritableOptionsBuilder<TOption> : IWritableOptionsBuilder<TOption> where TOption : class, ISellalixCommonOption, new()
{
    private JsonNode _optionNode;

    /// <summary>
    /// Manages reading <typeparamref name="TOption"/> instances from and writing
    /// them to the an option node in the json file
    /// </summary>
    /// <param name="optionNode">The option node that corresponds to <typeparamref name="TOption"/></param>
    public JsonWritableOptionsBuilder(JsonNode optionNode)
    {
        _optionNode = optionNode;
    }

    /// <summary>
    /// Writes the <see cref="newValue"/> to a <see cref="JsonNode"/> at the property as determined by the <see cref="propertySelector"/>
    /// </summary>
    /// <typeparam name="TProp"></typeparam>
    /// <param name="propertySelector"></param>
    /// <param name="newValue"></param>
    /// <exception cref="NotSupportedException"></exception>
    public void Set<TProp>(Expression<Func<TOption, TProp>> propertySelector, TProp newValue)
    {
        // Parses a lambda to determine the selected property name.
        if (propertySelector?.Body is not MemberExpression memberExpression)
        {
            throw new NotSupportedException("The propertySelector parameter must be a lambda that selects a single property.");
        }

        // Converts the name with the property naming policy if one is present.
        // Otherwise, uses the property member name.
        string propertyName = SellalixConfigurationJsonSerializerContext.Default.Options.PropertyNamingPolicy?.ConvertName(memberExpression.Member.Name) ?? memberExpression.Member.Name;

        // Read-modify-write the value for the option node, using the context-provided options to serialize the value
        // Note: the newValue parameter will be cast to type TProp, rather than its runtime type. Be wary of this duck-typing problem
        // with interfaces, i.e. using TProp as an interface type, where the intent is to serialize the runtime type - this won't
        // serialize the interface properties correctly.
        _optionNode[propertyName] = JsonSerializer.SerializeToNode(newValue, typeof(TProp), SellalixConfigurationJsonSerializerContext.Default);
    }
}
