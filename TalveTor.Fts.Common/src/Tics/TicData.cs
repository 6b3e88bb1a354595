/*
 * Holds the parsed keyword lines of one tic and turns them back into text. Single-valued keywords
 * are not stored in fields. Each getter scans the shared Lines list and returns the first entry of
 * exactly that type, so whoever fills Lines decides what the getters see. Repeating keywords
 * (LDesc, Path, Seenby, App, Via) and unrecognised raw text are kept in their own lists. Validate
 * reports missing or empty required lines. ToString writes everything in a fixed order, with the
 * unknown lines placed before Path, Seenby and Pw.
 */
namespace TalveTor.Fts.Common.Tics {
  #region Using directives

  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Text;
  using Constants;
  using Helpers;
  using Interfaces;
  using ControlLines;

  #endregion

  public class TicData {
    #region Constructors

    /// <summary>
    /// All lists start empty, and ReadDetails is given a back-reference to this instance.
    /// </summary>
    public TicData(TicDataHelper parent) {
      ID = 0;
      FileName = String.Empty;
      Lines = new List<IKeywordLine>();
      LDescLines = new List<LDescLine>();
      PathLines = new List<PathLine>();
      SeenbyLines = new List<SeenbyLine>();
      AppLines = new List<AppLine>();
      ViaLines = new List<ViaLine>();
      UnknownLines = new List<string>();
      ReadDetails = new TicDataDetails(this);
      Parent = parent;
    }

    #endregion

    #region Methods

    /// <summary>
    /// The match uses exact runtime type equality, so an instance of a subclass of the requested
    /// type is not returned. Only the first match counts, and later duplicates are ignored. Returns
    /// null when nothing matches.
    /// </summary>
    public IKeywordLine Find(Type type) {
      foreach (IKeywordLine line in this.Lines) {
        if (line.GetType() == type)
          return line;
      }

      return null;
    }

    /// <summary>
    /// Clears ID, every list and the read details, but leaves FileName and Parent untouched.
    /// </summary>
    public virtual void Reset() {
      ID = 0;
      Lines.Clear();

      LDescLines.Clear();
      PathLines.Clear();
      SeenbyLines.Clear();
      AppLines.Clear();
      ViaLines.Clear();
      UnknownLines.Clear();
      ReadDetails.Init();
    }

    /// <summary>
    /// A null line adds "&lt;name&gt; - missing" and stops there. A present line whose IsEmpty is
    /// true adds "&lt;name&gt; - no keyword or value" instead. Messages are appended to the
    /// caller's list.
    /// </summary>
    public void ValidateLine(String name, IKeywordLine line, List<String> messages) {
      if (line == null) {
        messages.Add(String.Format("{0} - missing", name));
        return;
      }

      if (line.IsEmpty) {
        messages.Add(String.Format("{0} - no keyword or value", name));
      }
    }

    /// <summary>
    /// The sequence is counted while each entry is validated. An empty sequence adds "&lt;name&gt;
    /// - no paths found" whatever the name, so no Seenby lines yields "Seenby - no paths found".
    /// </summary>
    public void ValidateLines(String name, IEnumerable<IKeywordLine> lines, List<String> messages) {
      int count = 0;

      foreach (IKeywordLine line in lines) {
        count++;
        ValidateLine(name, line, messages);
      }

      if (count == 0) {
        messages.Add(String.Format("{0} - no paths found", name));
      }
    }

    /// <summary>
    /// Only Area, Origin, From, File, Crc, Path and Seenby are checked here. An empty returned list
    /// means no problems were found.
    /// </summary>
    public List<String> Validate() {
      List<String> messages = new List<string>();

      ValidateLine("Area", this.Area, messages);
      ValidateLine("Origin", this.Origin, messages);
      ValidateLine("From", this.From, messages);
      ValidateLine("File", this.File, messages);
      ValidateLine("Crc", this.Crc, messages);

      ValidateLines("Path", PathLines, messages);
      ValidateLines("Seenby", SeenbyLines, messages);

      return messages;
    }

    /// <summary>
    /// Null and empty lines are skipped. No line break is added here, unlike the raw unknown lines
    /// that ToString writes with AppendLine.
    /// </summary>
    protected void AppendLine(KeywordLine line, StringBuilder buffer) {
      if (line != null && !line.IsEmpty) {
        buffer.Append(line.ToString());
      }
    }

    /// <summary>
    /// A null list is tolerated and writes nothing.
    /// </summary>
    protected void AppendLine(IEnumerable<KeywordLine> lines, StringBuilder buffer) {
      if (lines != null) {
        foreach (KeywordLine line in lines) {
          AppendLine(line, buffer);
        }
      }
    }

    public override String ToString() {
      StringBuilder buffer = new StringBuilder();

      AppendLine(this.Area, buffer);
      AppendLine(this.AreaDesc, buffer);
      AppendLine(this.Origin, buffer);
      AppendLine(this.From, buffer);
      AppendLine(this.To, buffer);
      AppendLine(this.File, buffer);
      AppendLine(this.Lfile, buffer);
      AppendLine(this.FullName, buffer);
      AppendLine(this.Size, buffer);
      AppendLine(this.Date, buffer);
      AppendLine(this.Desc, buffer);
      AppendLine(this.LDescLines, buffer);
      AppendLine(this.Created, buffer);
      AppendLine(this.Magic, buffer);
      AppendLine(this.Replaces, buffer);
      AppendLine(this.Crc, buffer);
      AppendLine(this.Release, buffer);
      AppendLine(this.Author, buffer);
      AppendLine(this.Source, buffer);
      AppendLine(this.AppLines, buffer);
      AppendLine(this.ViaLines, buffer);
      AppendLine(this.Pgp, buffer);
      AppendLine(this.ReceiptRequest, buffer);

      // Unknown lines are plain strings, so each one gets a newline appended.
      foreach (String line in UnknownLines) {
        buffer.AppendLine(line);
      }

      AppendLine(this.PathLines, buffer);
      AppendLine(this.SeenbyLines, buffer);
      AppendLine(this.Pw, buffer);

      return buffer.ToString();
    }

    #endregion

    #region Properties

    public AreaLine Area {
      get { return Find(typeof(AreaLine)) as AreaLine; }
    }
    public AreaDescLine AreaDesc {
      get { return Find(typeof(AreaDescLine)) as AreaDescLine; }
    }
    public OriginLine Origin {
      get { return Find(typeof(OriginLine)) as OriginLine; }
    }
    public FromLine From {
      get { return Find(typeof(FromLine)) as FromLine; }
    }
    public ToLine To {
      get { return Find(typeof(ToLine)) as ToLine; }
    }
    public FileLine File {
      get { return Find(typeof(FileLine)) as FileLine; }
    }
    public LfileLine Lfile {
      get { return Find(typeof(LfileLine)) as LfileLine; }
    }
    public FullNameLine FullName {
      get { return Find(typeof(FullNameLine)) as FullNameLine; }
    }
    public SizeLine Size {
      get { return Find(typeof(SizeLine)) as SizeLine; }
    }
    public DateLine Date {
      get { return Find(typeof(DateLine)) as DateLine; }
    }
    public DescLine Desc {
      get { return Find(typeof(DescLine)) as DescLine; }
    }
    /// <summary>
    /// LDesc, Path, Seenby, App and Via lines are kept in the typed lists rather than found through
    /// Lines. Their setters are private, so the list objects stay the same for the life of the
    /// instance, and Reset only empties them.
    /// </summary>
    public List<LDescLine> LDescLines {
      get;
      private set;
    }
    public CreatedLine Created {
      get { return Find(typeof(CreatedLine)) as CreatedLine; }
    }
    public MagicLine Magic {
      get { return Find(typeof(MagicLine)) as MagicLine; }
    }
    public ReplacesLine Replaces {
      get { return Find(typeof(ReplacesLine)) as ReplacesLine; }
    }
    public CrcLine Crc {
      get { return Find(typeof(CrcLine)) as CrcLine; }
    }

    public List<PathLine> PathLines {
      get;
      private set;
    }
    public List<SeenbyLine> SeenbyLines {
      get;
      private set;
    }
    public PwLine Pw {
      get {
        return Find(typeof(PwLine)) as PwLine;
      }
    }

    public ReleaseLine Release {
      get { return Find(typeof(ReleaseLine)) as ReleaseLine; }
    }
    public AuthorLine Author {
      get { return Find(typeof(AuthorLine)) as AuthorLine; }
    }
    public SourceLine Source {
      get { return Find(typeof(SourceLine)) as SourceLine; }
    }
    public List<AppLine> AppLines {
      get;
      private set;
    }
    public List<ViaLine> ViaLines {
      get;
      private set;
    }
    public List<String> UnknownLines {
      get;
      private set;
    }
    public PgpLine Pgp {
      get { return Find(typeof(PgpLine)) as PgpLine; }
    }
    public ReceiptRequestLine ReceiptRequest {
      get { return Find(typeof(ReceiptRequestLine)) as ReceiptRequestLine; }
    }

    public int ID {
      get;
      set;
    }
    public String FileName {
      get;
      set;
    }
    /// <summary>
    /// This is the list searched by every single-valued getter. Each getter access is a linear
    /// scan.
    /// </summary>
    public List<IKeywordLine> Lines {
      get;
      private set;
    }
    /// <summary>
    /// Drops any directory part of FileName, so "in/abc.tic" gives "abc.tic".
    /// </summary>
    public String JustFileName {
      get { return Path.GetFileName(FileName); }
    }
    public TicDataDetails ReadDetails {
      get;
      private set;
    }

    public TicDataHelper Parent {
      get;
      private set;
    }
    #endregion
  }
}
