/*
 * session carries terminal and session ids with a pulled string message; Sendsession carries the
 * same ids with an untyped message object.
 */
using System;

namespace ParkingModel
{
    public class session
    {
        public string terminalId { get; set; }
        public string sessionId { get; set; }
        public string sessionPullMsg { get; set; }  
    }
    public class Sendsession
    {
        public string terminalId { get; set; }
        public string sessionId { get; set; }
        public Object sessionMsg { get; set; }
    }
}
