using System;
using System.Linq.Expressions;
using DraraRel.Configuration.Internal.Helpers;

namespace DraraRel.Configuration.Interfaces;

/// <summary>
/// Allows querying and updating underlying source of an <typeparamref name="TOption"/> instance. This instance is
/// expected to be a writable configuration provider, such as the <see cref="JsonWritableOptionsBuilder{TOption}"/>.
/// </summary>
/// <typeparam name="TOption"></typeparam>
public interface IWritableOptionsBuilder<TOption> where TOption : class, ISellalixCommonOption, new()
{
    /// <summary>
    /// Sets the property of the <see cref="TOption"/> instance that is produced by the lambda <param name="propertySelector"/>
    /// Note that due to the shape of the Expression tree, the shallow selection of the declaring member of the selected property
    /// is then performed, meaning if you select a nested, public member of a public member, all you will select is the public member,
    /// and then continuation of the Expression causes you to select the assigned name for the nested, public member of the other
    /// public member, meaning youll overwrite that member with a value of <see cref="TProp"/>.
    /// Example:
    /// <code>
    /// builder.Set(x => x.SelectThis, value); // will overwrite "SelectThis"
    /// builder.Set(x => x.SelectThis.AndDoNotOverwriteThis, value); // will overwrite "SelectThis"
    /// </code>
    /// </summary>
    /// <param name="propertySelector">A lambda against <typeparamref name="TOption"/> that refers to a single property</param>
    /// <param name="newValue">The new value to update the defined <typeparamref name="TProp"/> with.</param>
    void Set<TProp>(Expression<Func<TOption, TProp>> propertySelector, TProp newValue);
};
