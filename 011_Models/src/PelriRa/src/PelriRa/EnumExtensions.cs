/*
 * Returns an enum value's DescriptionAttribute text, falling back to its ToString name when no
 * attribute is present. Non-enum structs are rejected with an ArgumentException.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace PelriRa
{
    public static class EnumExtensions
    {
        public static String GetDescription<T>(this T enumerationValue)
            where T : struct
        {
            Type type = enumerationValue.GetType();
            if (!type.IsEnum)
            {
                throw new ArgumentException("EnumeerationValue deve ser to tipo Enum", "enumerationValue");
            }


            String description = enumerationValue.ToString();
            // A combined flags value or an undefined number prints as text that names no member,
            // so GetMember finds nothing and that text is returned unchanged.
            MemberInfo[] memberInfo = type.GetMember(description);
            if (!memberInfo.IsNullOrEmpty())
            {
                Object[] attrs = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (!attrs.IsNullOrEmpty())
                {
                    description = ((DescriptionAttribute)attrs[0]).Description;
                }
            }

            return description;
        }
    }
}
