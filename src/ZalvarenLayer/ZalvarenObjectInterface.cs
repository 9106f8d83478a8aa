/*
 * Declares two enums: object kinds, with Unknow as the zero default, and version choices, with
 * None first.
 */
using System.Net.Http;
using SelleTo.TravelClick.Helpers;

namespace SelleTo.ZalvarenLayer
{
    public enum ZalvarenObjectType
    {
        #region ZalvarenObjectType

        Unknow = 0,
        Rate,
        Inventory,
        BookingRetrieval
        #endregion ZalvarenObjectType
    }

    public enum OTAVer
    {
        None,
        v2001,
        v2006,
        v2008,
    }
}
