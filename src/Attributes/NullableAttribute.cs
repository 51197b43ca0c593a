/*
 * Attribute that stores a name, which can be read only within this assembly.
 */
using System;

namespace Resto.Front.Api.ECRCommXPlugin.Attributes
{
    class NullableAttribute: Attribute
    {
        public NullableAttribute(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }
    }
}
