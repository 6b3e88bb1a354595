using TalveTor.Fts.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

using TalveTor.Fts.Common.Messages.ControlLines;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages
{
  /// <summary>
  /// Splits a message's body lines into typed control lines, keeps SEEN-BY and PATH addresses
  /// apart, and corrects the parent's sender and recipient addresses.
  /// </summary>
  public class ControlLineProcessor
  {
    #region Public Properties

    protected BaseMessage Parent { get; private set; }

    #endregion

    #region Public Properties

    /// <summary>
    /// A list including the remaining CtlALines.
    /// </summary>
    public List<IControlLine> CtlALines { get; private set; }

    #endregion

    #region Public Properties

    /// <summary>
    /// Area CtlALines.
    /// </summary>
    public AreaLine AreaLine { get; protected set; }

    /// <summary>
    /// Msgid CtlALines.
    /// </summary>
    public MsgidLine MsgidLine { get; protected set; }

    /// <summary>
    /// Intl CtlALines.
    /// </summary>
    public IntlLine IntlLine { get; protected set; }

    /// <summary>
    /// FmPt CtlALines.
    /// </summary>
    public FmPtLine FmPtLine { get; protected set; }

    /// <summary>
    /// ToPt CtlALines.
    /// </summary>
    public ToPtLine ToPtLine { get; protected set; }

    /// <summary>
    /// Chrs CtlALines.
    /// </summary>
    public ChrsLine ChrsLine { get; protected set; }

    /// <summary>
    /// Tear CtlALines.
    /// </summary>
    public TearLine TearLine { get; protected set; }

    /// <summary>
    /// Origin CtlALines.
    /// </summary>
    public OriginLine OriginLine { get; protected set; }

    #endregion

    #region Public Properties

    /// <summary>
    /// List of SeenBy network / point addresses.
    /// </summary>
    public SeenByAddresses SeenByAddresses { get; private set; }

    /// <summary>
    /// List of Path network / point addresses.
    /// </summary>
    public PathAddresses PathAddresses { get; private set; }

    /// <summary>
    /// Index behind last line of text, including optional ORIGIN or TEAR line.
    /// </summary>
    protected int EndOfTextIndex { get; private set; }

    protected ControlLineFactory Factory { get; private set; }

    /// <summary>
    /// Count of all CtlALines.
    /// </summary>
    public int CtlALineCount
    {
      get
      {
        // The control-A lines of this list, those whose tag segment starts with control-A.
        var c = this.CtlALines.Where(o => o.TagSegment.StartsWith("\x1")).Count();

        // The exclusive lines are held outside CtlALines, so each one present adds one to the
        // count.
        c = MsgidLine != null ? c + 1 : c;
        c = IntlLine != null ? c + 1 : c;
        c = FmPtLine != null ? c + 1 : c;
        c = ToPtLine != null ? c + 1 : c;
        c = ChrsLine != null ? c + 1 : c;

        return c;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// All collections are created here, so Reset and Extract never meet a null list.
    /// </summary>
    public ControlLineProcessor(BaseMessage parent)
    {
      this.Parent = parent;
      this.CtlALines = new List<IControlLine>();
      this.SeenByAddresses = new SeenByAddresses();
      this.PathAddresses = new PathAddresses();
      this.Factory = new ControlLineFactory();
    }

    public void Reset()
    {
      this.AreaLine = null;
      this.MsgidLine = null;
      this.IntlLine = null;
      this.FmPtLine = null;
      this.ToPtLine = null;
      this.ChrsLine = null;
      this.TearLine = null;
      this.OriginLine = null;
      this.SeenByAddresses.Clear();
      this.PathAddresses.Clear();
      this.CtlALines.Clear();
    }

    /// <summary>
    /// Each line is rebuilt from its text, so the copy shares no line objects with the source; a
    /// null source leaves this instance unchanged. CtlALines is not copied.
    /// </summary>
    public void Assign(ControlLineProcessor source)
    {
      if (source != null)
      {
        this.AreaLine = source.AreaLine != null ? new AreaLine(source.AreaLine.ToString()) : null;
        this.MsgidLine = source.MsgidLine != null ? new MsgidLine(source.MsgidLine.ToString()) : null;
        this.IntlLine = source.IntlLine != null ? new IntlLine(source.IntlLine.ToString()) : null;
        this.FmPtLine = source.FmPtLine != null ? new FmPtLine(source.FmPtLine.ToString()) : null;
        this.ToPtLine = source.ToPtLine != null ? new ToPtLine(source.ToPtLine.ToString()) : null;
        this.ChrsLine = source.ChrsLine != null ? new ChrsLine(source.ChrsLine.ToString()) : null;
        this.TearLine = source.TearLine != null ? new TearLine(source.TearLine.ToString()) : null;
        this.OriginLine = source.OriginLine != null ? new OriginLine(source.OriginLine.ToString()) : null;

        this.SeenByAddresses.Assign(source.SeenByAddresses);
        this.PathAddresses.Assign(source.PathAddresses);
      }
    }

    /// <summary>
    /// Only cuts lines when EndOfTextIndex lies inside the body, so calling it twice removes
    /// nothing the second time.
    /// </summary>
    public void RemoveSeenByPathLines()
    {
      if (EndOfTextIndex > -1 && EndOfTextIndex < Parent.Lines.Count)
      {
        var l = Parent.Lines.Count - EndOfTextIndex;

        if (l > 0)
        {
          // remove lines from end of message body

          Parent.Lines.RemoveRange(EndOfTextIndex, l);
        }
      }
    }

    /// <summary>
    /// Appends only when the body ends exactly at EndOfTextIndex, that is after
    /// RemoveSeenByPathLines; otherwise the lines would be doubled.
    /// </summary>
    public void RestoreSeenByPathLines()
    {
      if (EndOfTextIndex == Parent.Lines.Count)
      {
        Parent.Lines.AddRange(this.SeenByAddresses.ControlLineText);
        Parent.Lines.AddRange(this.PathAddresses.ControlLineText);
      }
    }

    public void Extract(bool remove = true)
    {
      // Clears earlier results first, so repeated calls do not pile up addresses or lines.
      Reset();

      if (Parent.Lines.Count == 0)
      {
        // nothing to extract
        return;
      }

      // ORIGIN and TEAR are only found in AREAS / NETS thus
      // AreaLine is used to detect AREAS / NETS

      AreaLine = this.Factory.Create(Parent.Lines[0]) as AreaLine;

      // EndOfTextIndex is only recomputed for area messages; for others it keeps its previous
      // value.
      if (AreaLine != null)
      {
        // retrieve ORIGIN and TEAR

        int o = -1, t = -1, e = -1;
        var origin = new OriginLine();
        var tear = new TearLine();
        var seenby = new SeenByLine();
        var path = new PathLine();
        var pathLines = new List<PathLine>();

        // read backwards to find ORIGIN, TEAR and PATH and SEEN-BY

        for (var li = Parent.Lines.Count - 1; li > -1; li--)
        {
          // The scan walks up from the last line: SEEN-BY and PATH lines are skipped over, ORIGIN
          // is noted, and TEAR or the first plain line ends the loop.
          if (seenby.TagMatches(Parent.Lines[li]))
          {
            // add SEE-BY address but do not add line to control-A lines as SEE-BY lines serve only forwarding reasons

            SeenByAddresses.AddAddress(new SeenByLine(Parent.Lines[li]));
            // Continue keeps scanning upward, so every trailing SEEN-BY or PATH line is collected;
            // PATH lines are added in top-to-bottom order after the scan.
            continue;
          }
          else if (path.TagMatches(Parent.Lines[li]))
          {
            // add PATH address but do not add line to control-A lines as PATH lines serve only forwarding reasons

            pathLines.Insert(0, new PathLine(Parent.Lines[li]));
            continue;
          }
          else if (origin.TagMatches(Parent.Lines[li]))
          {
            // add ORIGIN control line to message

            origin.Parse(Parent.Lines[li]);
            OriginLine = origin;
            // No break here, so a TEAR line above the ORIGIN can still be found; a second ORIGIN
            // re-parses the same object and moves o up.
            o = li;
          }
          else if (tear.TagMatches(Parent.Lines[li]))
          {
            tear.Parse(Parent.Lines[li]);
            TearLine = tear;
            t = li;
            break;
          }
          else
          {
            // add index of last line of message body

            e = li;
            // Example: a body of 10 lines with ORIGIN at 7 and SEEN-BY at 8 and 9 gives e unset, o
            // 7 and EndOfTextIndex 8.
            break;
          }
        }

        foreach (var pl in pathLines)
        {
          PathAddresses.AddAddress(pl);
        }

        // store index behind last line of message body

        EndOfTextIndex = (o > -1 ? o : t > -1 ? t : e) + 1;

        // optionally remove SEEN-BY and PATH lines from message body

        if (remove)
        {
          RemoveSeenByPathLines();
        }
      }
      else
      {
        // do not treat SEE-BY, PATH or ORIGIN as control-A line outside of nets and areas
      }

      // retrieve control-A lines

      foreach (var L in Parent.Lines)
      {
        // retrieve control-A lines
        if (L.StartsWith("\x1"))
        {
          // The factory returns null for tags it does not know; those lines are dropped.
          var cl = this.Factory.Create(L);

          if (cl != null)
          {
            // If an exclusive kind occurs twice, the later line wins.
            if (cl is MsgidLine)
            {
              // fill MSGID exclusive control-A line

              MsgidLine = cl as MsgidLine;
            }
            else if (cl is IntlLine)
            {
              // fill INTL exclusive control-A line

              IntlLine = cl as IntlLine;
            }
            else if (cl is FmPtLine)
            {
              // fill FMPT exclusive control-A line

              FmPtLine = cl as FmPtLine;
            }
            else if (cl is ToPtLine)
            {
              // fill TOPT exclusive control-A line

              ToPtLine = cl as ToPtLine;
            }
            else if (cl is ChrsLine)
            {
              // fill CHRS exclusive control-A line

              ChrsLine = cl as ChrsLine;
            }
            else
            {
              // fill remainings control-A lines

              CtlALines.Add(cl);
            }
          }
          else
          {
            // ignore unknown control-A line
          }
        }
      }

      // INTL comes before TOPT and FMPT so the point numbers are applied to the INTL addresses and
      // not the other way round.
      if (IntlLine != null)
      {
        // overrides address in BaseMessage class!
        Parent.DestinationAddress = IntlLine.DestinationAddress;
        Parent.OriginAddress = IntlLine.OriginAddress;
      }

      if (ToPtLine != null)
      {
        // overrides destination point address in BaseMessage class!
        Parent.DestinationAddress = new FtsAddress(Parent.DestinationAddress.Zone, Parent.DestinationAddress.Net, Parent.DestinationAddress.Node, ToPtLine.Point, Parent.DestinationAddress.Domain);
      }

      if (FmPtLine != null)
      {
        // overrides origin point address in BaseMessage class!
        Parent.OriginAddress = new FtsAddress(Parent.OriginAddress.Zone, Parent.OriginAddress.Net, Parent.OriginAddress.Node, FmPtLine.Point, Parent.OriginAddress.Domain);
      }
    }

    #endregion
  }
}
