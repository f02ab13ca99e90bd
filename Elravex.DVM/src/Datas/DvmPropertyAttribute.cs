/*
 * Attribute allowed only on properties, carrying a free Tag string.
 */
using System;

namespace Elravex.DVM.Datas
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DvmPropertyAttribute : Attribute
    {
        public string Tag { get; set; }
    }
}
