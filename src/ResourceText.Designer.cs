namespace Resto.Front.Api.ECRCommXPlugin {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceText {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceText() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, используемого этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resto.Front.Api.ECRCommXPlugin.ResourceText", typeof(ResourceText).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В указанной точке продаж номер счета не заполнен. Не достаточно данных для проведения транзакции..
        /// </summary>
        internal static string CaptionWinNumberCheck {
            get {
                return ResourceManager.GetString("CaptionWinNumberCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверить соединение с эквайринговым терминалом.
        /// </summary>
        internal static string CheckConnectionText {
            get {
                return ResourceManager.GetString("CheckConnectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнение внешних процедур для эквайрингового терминала.
        /// </summary>
        internal static string PluginName {
            get {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запросить журнал оплат с момента последнего закрытия смены..
        /// </summary>
        internal static string PrintBatchJournalText {
            get {
                return ResourceManager.GetString("PrintBatchJournalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запросить итоги с момента последнего закрытия смены..
        /// </summary>
        internal static string PrintBatchTotalsText {
            get {
                return ResourceManager.GetString("PrintBatchTotalsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Напечатать последний выведенный чек эквайринга..
        /// </summary>
        internal static string PrintLastSettleCopyText {
            get {
                return ResourceManager.GetString("PrintLastSettleCopyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запросить данные последней выведенной транзакции по оплате..
        /// </summary>
        internal static string ReqCurrReceiptText {
            get {
                return ResourceManager.GetString("ReqCurrReceiptText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запросить чек по номеру транзакции..
        /// </summary>
        internal static string ReqReceiptByInvText {
            get {
                return ResourceManager.GetString("ReqReceiptByInvText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверить соединение с эквайринговым терминалом.
        /// </summary>
        internal static string SelectPointOfSale {
            get {
                return ResourceManager.GetString("SelectPointOfSale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тестирование связи остановлено оператором..
        /// </summary>
        internal static string TestConnectionCanceled {
            get {
                return ResourceManager.GetString("TestConnectionCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при проверке связи с эквайринговым терминалом..
        /// </summary>
        internal static string TestConnectionError {
            get {
                return ResourceManager.GetString("TestConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Связь с эквайринговым терминалом успешно проверена..
        /// </summary>
        internal static string TestConnectionOk {
            get {
                return ResourceManager.GetString("TestConnectionOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить сверку с эквайринговым терминалом.
        /// </summary>
        internal static string VerifyButtonText {
            get {
                return ResourceManager.GetString("VerifyButtonText", resourceCulture);
            }
        }
    }
}
