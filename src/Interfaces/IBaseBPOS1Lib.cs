/*
 * Runs an action against the terminal library with merchant settings and returns the result as a
 * Response.
 */
using System;
using ECRCommXLib;
using Resto.Front.Api.ECRCommXPlugin.Models;

namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface IBaseBPOS1Lib
    {
        Response DoOperation(Action<BPOS1Lib> action, MerchantSettings merchantSettings, bool needConfirm = false);
    }
}
