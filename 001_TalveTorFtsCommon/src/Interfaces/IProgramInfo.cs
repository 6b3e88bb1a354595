using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Interfaces
{
  /// <summary>
  /// Identity of the program that writes packets, stored messages and TIC files.
  /// </summary>
  public interface IProgramInfo {
      ushort ProductCode {get; set;}
      string Name {get; set;}
      string Version {get; set;}
      string Copyright {get; set;}
      string Author {get; set;}
      FtsAddress NetAddress {get; set;}
      string Company {get; set;}
      string Address1 {get; set;}
      string Address2 {get; set;}
      string City {get; set;}
      string State {get; set;}
      string Zipcode {get; set;}
      string Phone {get; set;}
      string BBSPhone {get; set;}
      string SerialNumber {get; set;}
  }
}
