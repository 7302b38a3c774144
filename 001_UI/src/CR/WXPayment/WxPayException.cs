/*
 * Exception subclass whose only constructor hands a message to Exception.
 */
using System;

namespace UI.CR.WXPayment
{
    public class WxPayException : Exception
    {
        public WxPayException(string msg) : base(msg)
        {

        }
    }
}
