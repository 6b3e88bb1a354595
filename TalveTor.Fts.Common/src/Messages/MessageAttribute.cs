/*
 * Message attribute bits; each member is a distinct power of two, so values combine with bitwise
 * OR and are tested with AND.
 */
using System;

namespace TalveTor.Fts.Common.Messages
{
  /// <summary>
  /// With Flags, ToString lists combined members, so Private | Crash (3) prints "Private, Crash".
  /// </summary>
  [Flags]
  public enum MessageAttribute
  {
      Private                = 1,
      Crash                  = 2,
      Received               = 4,
      Sent                   = 8,
      FileAttached          = 16,
      InTransit             = 32,
      Orphan                = 64,
      KillSent             = 128,
      Local                = 256,
      HoldForPickup        = 512,
      Unused              = 1024,
      FileRequest         = 2048,
      ReturnReceiptRequest = 4096,
      IsReturnReceipt      = 8192,
      AuditRequest        = 16384,
      FileUpdateRequest   = 32768
  }
}
