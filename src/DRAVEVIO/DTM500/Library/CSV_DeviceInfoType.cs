/*
 * Groups one device's vendor and device identifiers, software and hardware revisions and serial
 * number into a single value-type record.
 */
using System;


namespace DRAVEVIO.DTM500.Library
{
    internal struct CSV_DeviceInfoType
    {
        internal Int16 VendorID;          // DevInfo:VendorId
        internal Int16 DeviceID;           // DevInfo:DeviceId
        internal byte SWRev;              // DevInfo:SwRevision
        internal byte HWRev;              // DevInfo:HwRevision
        internal int SerialNumber;        // DevInfo:SerialNumber
    }
}
