/*
 * Result codes that serialize as their EnumMember text, so Unknow becomes "This type does not
 * exist". Its hex value exceeds the int range, so the unchecked cast turns it into a negative
 * number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Resto.Front.Api.ECRCommXPlugin.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    enum StatusEcrInstCode: int
    {
        [EnumMember(Value = "This type does not exist")]
        Unknow = unchecked((int)0x80131620),

        [EnumMember(Value = "SuccessResult")]
        SuccessResult = 0,

        [EnumMember(Value = "FailureResult")]
        FailureResult = 1,

        [EnumMember(Value = "OngoingResult")]
        OngoingResult = 2,
    }
}
