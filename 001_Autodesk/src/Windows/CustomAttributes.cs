/*
 * Declares three marker attributes that take no arguments and store no data, so a tagged element
 * carries only the marker itself; each may be placed on any kind of target.
 */
using System;

namespace Autodesk.Windows
{
    /// <summary>
    /// AllowMultiple lets the same marker appear more than once on one element without a compiler
    /// error.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class PublicApiAttribute : System.Attribute
    {
        public PublicApiAttribute()
        {

        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class InternalUseOnlyAttribute : System.Attribute
    {
        public InternalUseOnlyAttribute()
        {

        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class PrivateUseOnlyAttribute : System.Attribute
    {
        public PrivateUseOnlyAttribute()
        {

        }
    }
}
