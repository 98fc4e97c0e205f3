/*
 * Converts an enum's values to and from display text using each member's DescriptionAttribute.
 * Both directions go through DescriptionOf, which finds the public static field for a member name
 * and returns its description or null. Whenever that yields nothing, the EnumConverter base does
 * the work, so plain member names still convert.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Bravitor.AM
{
    /// <summary>
    /// Shows an enum member by the text of its [Description] and reads that text (or the member
    /// name) back; members without a description are shown by name.
    /// </summary>
    public class EnumMemberTypeConverter : EnumConverter
    {
        public EnumMemberTypeConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a value of exactly this enum type is looked up. A combined flags value, whose
            // ToString is not a single member name, finds no field and falls to the base.
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
            {
                string description = DescriptionOf(value.ToString());
                if (description != null)
                {
                    return description;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (FieldInfo field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // This is an ordinal, case-sensitive match against descriptions only. The
                    // first member with that description wins, and a bare member name is left to
                    // the base parse.
                    if (string.Equals(DescriptionOf(field.Name), text, StringComparison.Ordinal))
                    {
                        return field.GetValue(null);
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        private string DescriptionOf(string memberName)
        {
            FieldInfo field = EnumType.GetField(memberName, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                return null;
            }
            DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? null : attribute.Description;
        }
    }
}
