/*
 * Carries a build date string on the assembly and parses it each time BuildDateTime is read.
 */
using System;
using System.Globalization;

namespace Resto.Front.Api.ECRCommXPlugin.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    sealed class BuildDateTimeAttribute : Attribute
    {
        private readonly string _date;

        public BuildDateTimeAttribute(string buildDateTime)
        {
            _date = buildDateTime;
        }

        /// <summary>
        /// Requires a day, month and four-digit year separated by dots; any other shape throws
        /// FormatException.
        /// </summary>
        public DateTime BuildDateTime => DateTime.ParseExact(_date, "dd.MM.yyyy", new CultureInfo("en-US"));
    }
}
