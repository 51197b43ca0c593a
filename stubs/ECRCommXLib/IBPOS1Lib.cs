// Stand-in for the card terminal's COM library ECRCommXLib: its own interface, moved here from src.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ECRCommXLib {
    /// <summary>
    /// Declares the terminal's COM interface for interop, with each member bound by its DispId and
    /// strings marshalled as BSTR. Methods open a link by serial port, TCP address or
    /// auto-detection, run purchase, refund, settlement, report and receipt requests, and close the
    /// link. Results and errors are read back through read-only properties such as LastResult,
    /// ResponseCode, RRN and Receipt.
    /// </summary>
    [ComImport]
    [Guid("D7286B6D-C803-46B8-8A34-655BC2ED9C81")]
    public interface IBPOS1Lib
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void CommOpen(byte bPort, int lBaudRate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void CommOpenTCP([MarshalAs(UnmanagedType.BStr)] string bsIP, [MarshalAs(UnmanagedType.BStr)] string bsPort);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void CommOpenAuto(int lBaudRate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void CommClose();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Purchase(uint ulAmount, uint ulAddAmount, byte bMerchIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Refund(uint ulAmount, uint ulAddAmount, byte bMerchIdx, [MarshalAs(UnmanagedType.BStr)] string bsRRN);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Settlement(byte bMerchIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void PrintBatchTotals(byte bMerchIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Confirm();

        [DispId(12)]
        byte LastResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        [DispId(14)]
        string LastErrorDescription
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(17)]
        uint ResponseCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }

        [DispId(27)]
        string RRN
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void CheckConnection(byte bMerchIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void PrintLastSettleCopy(byte bMerchIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void PrintBatchJournal(byte bMerchIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void ReqCurrReceipt();

        [DispId(46)]
        string Receipt
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void ReqReceiptByInv(uint ulInvoiceNum, byte bMerchIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void SetErrorLang(byte bErrLanguage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        void POSGetInfo();

        [DispId(74)]
        string TerminalInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
