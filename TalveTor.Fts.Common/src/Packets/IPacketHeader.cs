/*
 * Contract for a packet header: IsPacketType tests whether a reader holds this header kind, Read
 * and Write move it through binary streams, and properties carry addresses, time, product code,
 * password and baud rate.
 */
using System;
using System.IO;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Packets
{
  public interface IPacketHeader {
      bool IsPacketType(BinaryReader reader);
      void Read(BinaryReader reader);
      void Write(BinaryWriter writer);
      int HeaderSize {get;}
      string HeaderName {get;}
      FtsAddress OrigAddress {get;set;}
      FtsAddress DestAddress {get;set;}
      DateTime DateTime {get;set;}
      ushort ProductCode {get;set;}
      string Password {get;set;}
      ushort MaxBaudRate {get;set;}
  }
}
