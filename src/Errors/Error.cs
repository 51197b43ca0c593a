/*
 * Turns a terminal response code into a readable message through a fixed lookup table. Codes 0 to
 * 99 map to Ukrainian texts, and many of them share one text, such as the generic system failure
 * used for dozens of codes. Codes 1000 to 1008 map to English texts for device-level outcomes such
 * as a user cancel, a full transaction log or a missing printer paper. GetErrorCode is the only
 * entry point, and Response.CreateError joins its result with the library's own error description.
 */
using System.Collections.Generic;

namespace Resto.Front.Api.ECRCommXPlugin.Errors
{
    /// <summary>
    /// Has only static members, so GetErrorCode is called on the type itself.
    /// </summary>
    class Error
    {
        /// <summary>
        /// Keys 11 and 16 are absent, so those codes fall back to the generic failure text. Most
        /// texts open with a category followed by a reason, as the English comments after the
        /// entries show: decline, seize card, error or repeat. The lookup returns only the
        /// Ukrainian text, not the comments. Code 0 maps to a no-connection message rather than to
        /// a success text, and code 10 reports partial consent. The table is built once when the
        /// type is first used; a repeated key makes Add throw during that initialization, and every
        /// later GetErrorCode call then fails as well.
        /// </summary>
        private static readonly Dictionary<uint, string> errors = new Dictionary<uint, string>
        {
            {0, "Відсутній звязок з пристроєм"},//"No connection with device"
            {1, "Відмовити. Зверніться до емітента картки."},//"Decline. Contact card issuer."
            {2, "Відмовити. Зверніться до емітента картки."},//"Decline. Contact card issuer."
            {3, "Відмовити. Невірний ідентифікатор торгового підприємства"},//"Reject.  Invalid enterprise/merchant identifier."
            {4, "Вилучити картку. Без коментарів."},
            {5, "Відмовити. Вказівка емітента."},//"Decline. Issuer instruction."
            {6, "Помилка. Збій системи."},//"Error. System failure."
            {7, "Вилучити картку. Особливі умови."},//"Seize card. Special Conditions."
            {8, "Уточнити особу держателя."},// "Please identify holder."
            {9, "Помилка. Збій системи."},//"Error. System failure."
            {10, "Погоджено частково."},//"Partial Consent."
            {12, "Відмовити. Недозволена транзакція."},//"Decline. Invalid transaction."
            {13, "Відмовити. Недозволена сума трансакції."},//"Refuse. The amount is not allowed transaction"
            {14, "Відмовити. Помилковий номер картки."},//"Reject. Invalid card number."
            {15, "Відмовити. Емітент не існує."},//"Reject. Issuer does not exist
            {17, "Трансакцію відмінено держателем."},//"Cancel transaction by the holder."
            {18, "Помилка. Збій системи."},// "Error. System failure."
            {19, "Повторіть транзакцію."},//"Repeat transaction."
            {20, "Помилка. Збій системи."},// "Error. System failure."
            {21, "Помилка. Збій системи."},//"Error. System failure."
            {22, "Помилка. Збій системи."},//"Error. System failure."
            {23, "Відмовити. Недопустима трансакція."},//"Decline. Invalid transaction."
            {24, "Помилка. Збій системи."},//Error. System failure."
            {25, "Помилка. Збій системи."},// "Error. System failure."
            {26, "Помилка. Збій системи."},// "Error. System failure."
            {27, "Помилка. Збій системи."},// "Error. System failure."
            {28, "Помилка. Збій системи."},//"Error. System failure."
            {29, "Помилка. Збій системи."},// "Error. System failure."
            {30, "Відмовити."},//"Decline."
            {31, "Помилка. Збій системи."},// "Error. System failure."
            {32, "Помилка. Збій системи."},// "Error. System failure."
            {33, "Вилучити картку. Закінчився термін дії картки."},//"Seize card. Card's term of action ended."
            {34, "Вилучити картку. Підозра на шахрайство."},// "Seize card. Suspected fraud."
            {35, "Вилучити картку. Підозріла картка."},// "Seize card. Suspicious card."
            {36, "Вилучити картку. Картка зупинена."},// "Seize card. Card is suspended."
            {37, "Вилучити картку. Підозріла картка."},// "Seize card. Suspicious card."
            {38, "Вилучити картку. Перевищено кількість дозволених спроб вводу PIN."},// "Seize card. Permissible PIN input attempts exceeded."
            {39, "Відмовити."},//"Decline..
            {40, "Відмовити. Функція не підтримується."},// "Decline. Function is not supported."
            {41, "Вилучити картку. Втрачена картка."},// "Seize card. Card is lost."
            {42, "Відмовити."},//"Decline."
            {43, "Вилучити картку. Вкрадена картка."},// "Seize card. Card is stolen."
            {44, "Відмовити."},//"Decline."
            {45, "Помилка. Збій системи."},//"Error. System failure."
            {46, "Помилка. Збій системи."},//"Error. System failure."
            {47, "Помилка. Збій системи."},//"Error. System failure."
            {48, "Помилка. Збій системи."},//"Error. System failure."
            {49, "Помилка. Збій системи."},//"Error. System failure."
            {50, "Помилка. Збій системи."},//"Error. System failure."
            {51, "Відмовити. Недостатньо коштів на рахунку."},//" Decline. Insufficient account funds."
            {52, "Відмовити."},//"Decline."
            {53, "Відмовити."},//"Decline."
            {54, "Відмовити. Закінчився термін дії картки."},//"Decline. Card's term of action ended."
            {55, "Відмовити. Невірний PIN."},//"Decline. Incorrect PIN."
            {56, "Відмовити. Відсутня інформація про картку."},//"Reject. No card information."
            {57, "Відмовити. Трансакція не дозволена."},//"Decline. Transaction is not permitted."
            {58, "Відмовити. Помилкова транзакція."},//"Decline. Invalid transaction."
            {59, "Відмовити. Невірне значення CVC або термін дії картки."},//"Decline. Incorrect CVC value or card's term of action."
            {60, "Відмовити. Підозріла картка."},//"Decline. Suspicious card."
            {61, "Відмовити. Перевищено ліміт трансакції."},// "Refuse. Transaction limit exceeded."
            {62, "Відмовити. Картку призупинено."},//"Decline. Card is suspended."
            {63, "Помилка. Порушення безпеки системи."},//"Error. Security breach of system."
            {64, "Відмовити. Недопустима сума операції."},// "Decline. Invalid amount of operations."
            {65, "Відмовити. Перевищено ліміт частоти транзакцій."},// "Decline. Transaction frequency limit Exceeded."
            {66, "Відмовити. Заборонена."},//"Decline. Prohibited"
            {67, "Вилучити картку. Без коментарів."},
            {68, "Помилка. Збій системи."},//"Error. System failure."
            {69, "Помилка. Збій системи."},//"Error. System failure."
            {70, "Помилка. Збій системи."},//"Error. System failure."
            {71, "Помилка. Збій системи."},//"Error. System failure."
            {72, "Помилка. Збій системи."},//"Error. System failure."
            {73, "Помилка. Збій системи."},//"Error. System failure."
            {74, "Помилка. Збій системи."},//"Error. System failure."
            {75, "Відмовити. Перевищено допустиму кількість спроб вводу PIN."},// "Reject. Allowed PIN input limit exceeded."
            {76, "Відмовити. Перевищено допустиму кількість спроб вводу PIN."},// "Reject. Allowed PIN input limit exceeded."
            {77, "Помилка. Збій системи."},//"Error. System failure."
            {78, "Помилка. Збій системи."},//"Error. System failure."
            {79, "Помилка. Збій системи."},//"Error. System failure."
            {80, "Помилка. Збій системи."},//"Error. System failure."
            {81, "Відмовити. Помилка чужої мережі."},//"Decline. Other network error."
            {82, "Відмовити. Перерва в роботі мережі."},//"Decline. Network temporarily unavailable."
            {83, "Відмовити. Помилка зв’язку."},// "Decline. Communication error."
            {84, "Помилка. Збій системи."},//"Error. System failure."
            {85, "Помилка. Збій системи."},//"Error. System failure."
            {86, "Відмовити. Перевірка PIN неможлива."},//"Decline. PIN verification is not possible."
            {87, "Помилка. Збій системи."},//"Error. System failure."
            {88, "Відмовити. Помилка обробки PIN."},//"Decline. Incorrect PIN handling."
            {89, "Відмовити. Помилка перевірки аутентичності."},// "Decline. Authentication error."
            {90, "Повторити транзакцію"},//"Repeat transaction."
            {91, "Відмовити. Емітент недоступний."},//"Decline. Issuer is not accessible."
            {92, "Відмовити. Емітент недоступний."},//"Decline. Issuer is not accessible."
            {93, "Відмовити. Порушення закону."},//"Decline. Violation of the law 
            {94, "Відмовити. Дублювання запиту."},//"Decline. Double-talks."
            {95, "Помилка. Збій системи."},//"Error. System failure."
            {96, "Відмовити. Система не функціонує."},//"Decline. System does not function."
            {97, "Помилка. Збій системи."},//"Error. System failure."
            {98, "Помилка. Збій системи."},//"Error. System failure."
            {99, "Помилка. Збій системи."},//"Error. System failure."
            {1000, "General error (should be used in exceptional case)"},
            {1001, "Transaction canceled by user"},
            {1002, "EMV Decline"},
            {1003, "Transaction log is full. Need close batch"},
            {1004, "No connection with host"},
            {1005, "No paper in printer"},
            {1006, "Error Crypto keys"},
            {1007, "Card reader is not connected"},
            {1008, "Transaction is already complete"}
        };

        /// <summary>
        /// Returns the mapped text for a known code and the generic failure text otherwise, so the
        /// result is never null or empty. For example, 51 yields the insufficient-funds decline,
        /// while null, 11 or 1009 all yield the same text as code 6.
        /// </summary>
        public static string GetErrorCode(uint? error_code)
        {
            // The cast unwraps the nullable only after the null check, so a null code never
            // reaches the lookup.
            if (error_code != null && errors.ContainsKey((uint)error_code))
                return errors[(uint)error_code];

            // This is the same text as code 6 and most other failure codes, so an unmapped code
            // cannot be told apart from a mapped system failure by its message alone.
            return "Помилка. Збій системи.";//Error. System failure.";
        }
    }
}
