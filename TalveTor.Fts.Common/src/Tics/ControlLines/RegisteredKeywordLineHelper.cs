/*
 * Creates one instance of each registered keyword line and indexes it in a dictionary by its tag
 * segment. Each instance is also exposed through a typed property, so both routes reach the same
 * object. Find lets a parser pick a line object from a raw keyword without regard to case. Reset
 * clears all the lines so one helper can be reused. Construction must finish before either method
 * is used, since both rely on what it fills in.
 */
using System;
using System.Collections.Generic;
using System.IO;

using TalveTor.Fts.Common.Interfaces;
using TalveTor.Logging.Enums;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
	public class RegisteredKeywordLineHelper
	{
		public RegisteredKeywordLineHelper()
			: base()
		{
			// The dictionary must exist before the first AddItem call below writes into it.
			Items = new Dictionary<string, IKeywordLine>();
			// AddItem returns the object it was given, so each as cast yields that same instance,
			// shared by the property and the dictionary entry.
			App = AddItem(new AppLine()) as AppLine;
			AreaDesc = AddItem(new AreaDescLine()) as AreaDescLine;
			Area = AddItem(new AreaLine()) as AreaLine;
			Author = AddItem(new AuthorLine()) as AuthorLine;
			Crc = AddItem(new CrcLine()) as CrcLine;
			Created = AddItem(new CreatedLine()) as CreatedLine;
			Date = AddItem(new DateLine()) as DateLine;
			Desc = AddItem(new DescLine()) as DescLine;
			File = AddItem(new FileLine()) as FileLine;
			From = AddItem(new FromLine()) as FromLine;
			FullName = AddItem(new FullNameLine()) as FullNameLine;
			LDesc = AddItem(new LDescLine()) as LDescLine;
			Magic = AddItem(new MagicLine()) as MagicLine;
			Origin = AddItem(new OriginLine()) as OriginLine;
			Path = AddItem(new PathLine()) as PathLine;
			Pgp = AddItem(new PgpLine()) as PgpLine;
			Pw = AddItem(new PwLine()) as PwLine;
			ReceiptRequest = AddItem(new ReceiptRequestLine()) as ReceiptRequestLine;
			Release = AddItem(new ReleaseLine()) as ReleaseLine;
			Replaces = AddItem(new ReplacesLine()) as ReplacesLine;
			Seenby = AddItem(new SeenbyLine()) as SeenbyLine;
			Size = AddItem(new SizeLine()) as SizeLine;
			Source = AddItem(new SourceLine()) as SourceLine;
			To = AddItem(new ToLine()) as ToLine;
			Via = AddItem(new ViaLine()) as ViaLine;
		}

		/// <summary>
		/// Resets each of the 25 typed lines; the dictionary keeps its entries, which are the same
		/// objects, so Find sees the reset state too.
		/// </summary>
		public void Reset()
		{
			App.Reset();
			AreaDesc.Reset();
			Area.Reset();
			Author.Reset();
			Crc.Reset();
			Created.Reset();
			Date.Reset();
			Desc.Reset();
			File.Reset();
			From.Reset();
			FullName.Reset();
			LDesc.Reset();
			Magic.Reset();
			Origin.Reset();
			Path.Reset();
			Pgp.Reset();
			Pw.Reset();
			ReceiptRequest.Reset();
			Release.Reset();
			Replaces.Reset();
			Seenby.Reset();
			Size.Reset();
			Source.Reset();
			To.Reset();
			Via.Reset();

		}

		protected IKeywordLine AddItem(IKeywordLine value)
		{
			// Keys are trimmed and upper-cased; two lines giving the same key make Dictionary.Add
			// throw and fail construction.
			Items.Add(value.TagSegment.Trim().ToUpper(), value);
			return value;
		}

		public IKeywordLine Find(string keyword)
		{
			IKeywordLine result = null;
			// The keyword is upper-cased but not trimmed, so padded input finds nothing and
			// returns null; a null keyword throws on ToUpper.
			return Items.TryGetValue(keyword.ToUpper(), out result) ? result : null;
		}

		public Dictionary<string, IKeywordLine> Items { get; private set; }
		public AppLine App { get; private set; }
		public AreaDescLine AreaDesc { get; private set; }
		public AreaLine Area { get; private set; }
		public AuthorLine Author { get; private set; }
		public CrcLine Crc { get; private set; }
		public CreatedLine Created { get; private set; }
		public DateLine Date { get; private set; }
		public DescLine Desc { get; private set; }
		public FileLine File { get; private set; }
		public FromLine From { get; private set; }
		public FullNameLine FullName { get; private set; }
		public LDescLine LDesc { get; private set; }
		public MagicLine Magic { get; private set; }
		public OriginLine Origin { get; private set; }
		public PathLine Path { get; private set; }
		public PgpLine Pgp { get; private set; }
		public PwLine Pw { get; private set; }
		public ReceiptRequestLine ReceiptRequest { get; private set; }
		public ReleaseLine Release { get; private set; }
		public ReplacesLine Replaces { get; private set; }
		public SeenbyLine Seenby { get; private set; }
		public SizeLine Size { get; private set; }
		public SourceLine Source { get; private set; }
		public ToLine To { get; private set; }
		public ViaLine Via { get; private set; }
	}
}
