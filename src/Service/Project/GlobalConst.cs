/*
 * Shared constants: a 30-second display time for notifications, the plugin name taken from the
 * executing assembly's name, and a seven-day trial period.
 */
using System;
using System.Reflection;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project
{
  internal class GlobalConst
  {
    internal const string ConfigAttribute = "NullableAttribute";
    internal static readonly TimeSpan TimeOutMessage = TimeSpan.FromSeconds(30);
    internal static readonly string NamePlugin = Assembly.GetExecutingAssembly().GetName().Name;
    internal static readonly TimeSpan TrialPeriod = TimeSpan.FromDays(7);
  }
}
