/*
 * Turns one TIC file data line into a keyword line object chosen by its first space-delimited
 * word. Create cuts off that word and passes it, along with the whole line, to CreateKeywordLine.
 * That method compares the word against a fixed set of keywords and builds the matching class from
 * the full line; a null or empty line or an unknown word gives null.
 */
using System;
using System.Runtime.CompilerServices;

using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Tics.ControlLines;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
	/// <summary>
	/// This factory class instantiates all known TIC file control line classes.
	/// </summary>
	public class KeywordLineFactory
	{
		#region public methods

		/// <summary>
		/// Attempts to instantiate an IKeywordLine object based on the given data line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IKeywordLine Create(string value)
		{
			IKeywordLine item = null;
			if (!String.IsNullOrEmpty(value))
			{
				// Only the first space ends the keyword, so "DESC My file" yields prefix "DESC"
				// while the whole line still goes to the constructor.
				int p = value.IndexOf(' ');
				// A line with no space is taken as a bare keyword, and a space is appended, so
				// "CRC" gives prefix "CRC" and value "CRC ".
				if (p == -1)
				{
					p = value.Length;
					value += " ";
				}
				string prefix = value.Substring(0, p);
				item = CreateKeywordLine(prefix, value);
			}
			return item;
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Determines the correct type of IKeywordLine from a prefix and returns the instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected IKeywordLine CreateKeywordLine(string prefix, string value)
		{
			// ToUpper makes matching case-insensitive, so "Area" and "AREA" both give AreaLine;
			// the whole prefix is compared, so "AREADESC" never falls into the AREA case.
			switch (prefix.ToUpper())
			{
				case "APP":
					return new AppLine(value);
				case "AREADESC":
					return new AreaDescLine(value);
				case "AREA":
					return new AreaLine(value);
				case "AUTHOR":
					return new AuthorLine(value);
				case "CRC":
					return new CrcLine(value);
				case "CREATED":
					return new CreatedLine(value);
				case "DATE":
					return new DateLine(value);
				case "DESC":
					return new DescLine(value);
				case "FILE":
					return new FileLine(value);
				case "FROM":
					return new FromLine(value);
				case "FULLNAME":
					return new FullNameLine(value);
				case "LDESC":
					return new LDescLine(value);
				case "LFILE":
					return new LfileLine(value);
				case "MAGIC":
					return new MagicLine(value);
				case "ORIGIN":
					return new OriginLine(value);
				case "PATH":
					return new PathLine(value);
				case "PGP":
					return new PgpLine(value);
				case "PW":
					return new PwLine(value);
				case "RECREQ":
					return new ReceiptRequestLine(value);
				case "RELEASE":
					return new ReleaseLine(value);
				case "REPLACES":
					return new ReplacesLine(value);
				case "SEENBY":
					return new SeenbyLine(value);
				case "SIZE":
					return new SizeLine(value);
				case "SOURCE":
					return new SourceLine(value);
				case "TO":
					return new ToLine(value);
				case "VIA":
					return new ViaLine(value);
				// Callers must check for null here, since unknown keywords end up the same as
				// empty input.
				default:
					return null;
			}
		}

		#endregion
	}
}
