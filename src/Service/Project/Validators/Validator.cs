/*
 * Checks that the plugin settings are filled in. CheckStringSetting walks the properties declared
 * on ISettingsService, reads each one from the injected settings instance and collects a message
 * for every value left null or empty. IsValidConfig turns that text into a pass or fail result,
 * with the text as its out error.
 */
using Resto.Front.Api.ECRCommXPlugin.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Extensions;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project.Validators
{
    internal sealed class Validator : IValidator
    {
        private readonly ISettingsService _settingsProvider;

        private const string _configAttribute = "NullableAttribute";

        private readonly ILog _log;

        /// <summary>
        /// Property types exempt from the emptiness check; the match is exact, so a
        /// List&lt;string&gt; or any other type not listed here is still checked.
        /// </summary>
        private readonly List<Type> _skipTypes;

        private const string _logNullMessage = "is null or empty";

        public Validator(IPluginContextWrapper pluginContext, ISettingsService settings)
        {
            _settingsProvider = settings;

            _log = pluginContext.Log;

            _skipTypes = new List<Type>
            {
                typeof(Int32),
                typeof(Double),
                typeof(Boolean),
                typeof(Byte),
                typeof(IEnumerable<string>),
                typeof(TimeSpan),
                typeof(DateTime),
                typeof(System.Collections.Specialized.StringCollection)
            };
        }

        public bool IsValidConfig(out string error)
        {
            _log.StartMethod();

            error = CheckStringSetting();

            bool result = true;

            _log.DebugInfo($"_settingsProvider is :", _settingsProvider);
            _log.DebugInfo($"merchantSettings is :", _settingsProvider.GetMerchantSettings());

            // Any text from the check means failure; an empty string means every checked property
            // had a value.
            if (!string.IsNullOrEmpty(error))
            {
                _log.DebugError(error);
                result = false;
            }

            _log.FinishMethod($"result is", result);

            return result;
        }

        private string CheckStringSetting()
        {
            _log.StartMethod();

            StringBuilder errorString = new StringBuilder();

            foreach (var item in typeof(ISettingsService).GetProperties())
            {
                string name = item.Name;

                if (!_skipTypes.Contains(item.PropertyType))
                {
                    // A property carrying an attribute with this name may stay empty: it only logs
                    // a warning and never adds to the error.
                    if (item.CustomAttributes.Any(a => a.AttributeType.Name == _configAttribute))
                    {
                        _log.DebugWarn($"{ name} {_logNullMessage}");

                        continue;
                    }

                    // The value is read through as string, so a non-string property whose type is
                    // not in _skipTypes also counts as empty.
                    if (string.IsNullOrEmpty(item.GetValue(_settingsProvider) as string))
                    {
                        _log.DebugError($"{name} {_logNullMessage}");

                        // Messages are appended with no separator between them.
                        errorString.Append($"{name}  {Language.IsNullOrEmpty}");
                    }
                }
            }

            _log.FinishMethod();

            return errorString.ToString();
        }
    }
}
