/*
 * Plain mutable record with no logic, made of one int, several DateTime and many string
 * auto-properties. Unset strings stay null and unset dates stay DateTime.MinValue, so readers must
 * expect those defaults.
 */
using System;

namespace TelvaLio
{
    /// <summary>
    /// There is no constructor, so instances are filled through the property setters after new
    /// InShock().
    /// </summary>
    public class InShock
    {
        public string Id { get; set; }
        public DateTime Juchubi { get; set; }
        public string Kubun { get; set; }
        public DateTime Kakuninbi { get; set; }
        public DateTime Kakuninbi2 { get; set; }
        public string CustomerCode { get; set; }
        public string CustName { get; set; }
        public string UserId { get; set; }
        public string UserPw { get; set; }
        public string AfterPw { get; set; }
        public int TenpoSu { get; set; }
        public string DairitenCode { get; set; }
        public string TantoCode { get; set; }
        public string NyuryokushaCode { get; set; }
        public DateTime Kakinbi { get; set; }
        public DateTime Toketsubi { get; set; }
        public DateTime Ochibi { get; set; }
        public string OchibiTantoCode { get; set; }
        public DateTime OchiShoribi { get; set; }
        public string OchiShoriTantoCode { get; set; }
        public string MailAdd { get; set; }
        public string FilePath { get; set; }
        public string Biko { get; set; }
    }
}
