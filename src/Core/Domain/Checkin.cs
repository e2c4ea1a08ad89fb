/*
 * One check-in that links a person to a building. A null CheckOutTime means the check-in is still
 * open.
 */
using System;

namespace JALRIRIO.BHV.Core.Domain
{
    public class Checkin
    {
        public Building Building { get; set; }
        public BHVPerson BHVPerson { get; set; }
        public string CheckinType { get; set; }
        public DateTime? CheckOutTime { get; set; }
    }
}
