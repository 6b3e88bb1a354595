/*
 * Keeps one instance of every control-line type the class knows, each held twice: in a dictionary
 * keyed by its upper-cased tag segment for lookup by text, and in a typed property for direct
 * access. The constructor builds all of them once. Find resolves a tag case-insensitively to the
 * same object the property holds, so state set through either route is shared. Reset returns every
 * registered line to its starting state so one helper can be reused across messages.
 */
using TalveTor.Fts.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public class RegisteredControlLineHelper
    {

        /// <summary>
        /// Items must be assigned first because AddItem writes into it. If a later line's tag
        /// segment upper-cases to a key already present, Dictionary.Add throws and the constructor
        /// fails.
        /// </summary>
        public RegisteredControlLineHelper()
        {
                  
            Items = new Dictionary<string, IControlLine>();

            // AddItem returns the very object it was given, so this as cast always yields the new
            // AreaLine rather than null; the same holds for each property set below.
            Area = AddItem(new AreaLine()) as AreaLine;

            Charset = AddItem(new CharsetLine()) as CharsetLine;

            CodePage = AddItem(new CodePageLine()) as CodePageLine;

            Domain = AddItem(new DomainLine()) as DomainLine;

            Eid = AddItem(new EidLine()) as EidLine;

            Eot = AddItem (new EotLine ()) as EotLine;

            ErrorsTo = AddItem(new ErrorsToLine()) as ErrorsToLine;

            Flags = AddItem(new FlagsLine()) as FlagsLine;

            FmPt = AddItem(new FmPtLine()) as FmPtLine;

            Gate = AddItem(new GateLine()) as GateLine;

            Gateway = AddItem(new GatewayLine()) as GatewayLine;

            Gid = AddItem(new GidLine()) as GidLine;

            Gif = AddItem(new GifLine()) as GifLine;

            Gmd = AddItem(new GmdLine()) as GmdLine;

            Gpth = AddItem(new GpthLine()) as GpthLine;

            Intl = AddItem(new IntlLine()) as IntlLine;

            Jesus = AddItem(new JesusLine()) as JesusLine;

            MessageId = AddItem(new MessageIdLine()) as MessageIdLine;

            Mood = AddItem(new MoodLine()) as MoodLine;

            Msgid = AddItem(new MsgidLine()) as MsgidLine;

            Newsgroups = AddItem(new NewsgroupsLine()) as NewsgroupsLine;

            Note = AddItem(new NoteLine()) as NoteLine;

            Npth = AddItem(new NpthLine()) as NpthLine;

            Origin = AddItem(new OriginLine()) as OriginLine;

            Path = AddItem(new PathLine()) as PathLine;

            Pid = AddItem(new PidLine()) as PidLine;

            RealName = AddItem(new RealNameLine()) as RealNameLine;

            Regeed = AddItem(new RegeedLine()) as RegeedLine;

            ReplyAddr = AddItem(new ReplyAddrLine()) as ReplyAddrLine;

            Reply = AddItem(new ReplyLine()) as ReplyLine;

            ReplyTo = AddItem(new ReplyToLine()) as ReplyToLine;

            RfcPath = AddItem(new RfcPathLine()) as RfcPathLine;

            SeenBy = AddItem(new SeenByLine()) as SeenByLine;

            Sender = AddItem(new SenderLine()) as SenderLine;

            Sot = AddItem(new SotLine()) as SotLine;
            
            Split = AddItem(new SplitLine()) as SplitLine;

            Spth = AddItem(new SpthLine()) as SpthLine;

            TagId = AddItem(new TagIdLine()) as TagIdLine;

            Tear = AddItem(new TearLine()) as TearLine;

            Tid = AddItem(new TidLine()) as TidLine;

            To = AddItem(new ToLine()) as ToLine;

            ToPt = AddItem(new ToPtLine()) as ToPtLine;

            Tzutc = AddItem(new TzutcLine()) as TzutcLine;

            Via = AddItem(new ViaLine()) as ViaLine;

            XFtnTo = AddItem(new XFtnToLine()) as XFtnToLine;
        }

        /// <summary>
        /// Calls Reset on each typed property rather than walking Items, so a line type added in
        /// the constructor also needs its own call here or it keeps its values between messages.
        /// The objects are not replaced, so references taken from Find or Items stay valid after a
        /// reset.
        /// </summary>
        public void Reset()
        {
            Area.Reset();
            Charset.Reset();
            CodePage.Reset();
            Domain.Reset();
            Eid.Reset();
            Eot.Reset();
            ErrorsTo.Reset();
            Flags.Reset();
            FmPt.Reset();
            Gate.Reset();
            Gateway.Reset();
            Gid.Reset();
            Gif.Reset();
            Gmd.Reset();
            Gpth.Reset();
            Intl.Reset();
            Jesus.Reset();
            MessageId.Reset();
            Mood.Reset();
            Msgid.Reset();
            Newsgroups.Reset();
            Note.Reset();
            Npth.Reset();
            Origin.Reset();
            Path.Reset();
            Pid.Reset();
            RealName.Reset();
            Regeed.Reset();
            ReplyAddr.Reset();
            Reply.Reset();
            ReplyTo.Reset();
            RfcPath.Reset();
            SeenBy.Reset();
            Sender.Reset();
            Sot.Reset();
            Split.Reset();
            Spth.Reset();
            TagId.Reset();
            Tear.Reset();
            Tid.Reset();
            To.Reset();
            ToPt.Reset();
            Tzutc.Reset();
            Via.Reset();
            XFtnTo.Reset();
        }


        /// <summary>
        /// Registers a line under its tag segment in upper case and returns it unchanged so the
        /// caller can keep a typed reference.
        /// </summary>
        protected IControlLine AddItem (IControlLine value)
        {
            // value must not be null, since its TagSegment is read before the add, and a duplicate
            // key makes Add throw ArgumentException.
            Items.Add (value.TagSegment.ToUpper(), value);
            return value;
        }

        /// <summary>
        /// Looks up a registered line by tag text in any letter case: a line whose tag segment is
        /// Foo is stored under FOO, so Find("foo") and Find("FOO") both return that instance. An
        /// unknown tag gives null, and a null prefix throws NullReferenceException at ToUpper.
        /// </summary>
        public IControlLine Find (string prefix)
        {
            IControlLine r = null;
            if (Items.TryGetValue (prefix.ToUpper (), out r))
            {
                return r;
            }
            return null;
        }

        /// <summary>
        /// Values are the same instances the typed properties expose, so changes made through one
        /// are seen through the other.
        /// </summary>
        public Dictionary<string, IControlLine> Items { get; private set; }

        /// <summary>
        /// Set only in the constructor, so each typed property keeps pointing at the instance
        /// stored in Items.
        /// </summary>
        public AreaLine Area { get; private set; }

        public CharsetLine Charset { get; private set; }

        public CodePageLine CodePage { get; private set; }
        
        public DomainLine Domain { get; private set; }

        public EidLine Eid { get; private set; }

        public EotLine Eot { get; private set; }

        public ErrorsToLine ErrorsTo { get; private set; }

        public FlagsLine Flags { get; private set; }

        public FmPtLine FmPt { get; private set; }

        public GateLine Gate { get; private set; }

        public GatewayLine Gateway { get; private set; }

        public GidLine Gid { get; private set; }

        public GifLine Gif { get; private set; }

        public GmdLine Gmd { get; private set; }

        public GpthLine Gpth { get; private set; }

        public IntlLine Intl { get; private set; }

        public JesusLine Jesus { get; private set; }

        public MessageIdLine MessageId { get; private set; }

        public MoodLine Mood { get; private set; }

        public MsgidLine Msgid { get; private set; }

        public NewsgroupsLine Newsgroups { get; private set; }

        public NoteLine Note { get; private set; }

        public NpthLine Npth { get; private set; }

        public OriginLine Origin { get; private set; }

        public PathLine Path { get; private set; }

        public PidLine Pid { get; private set; }

        public RealNameLine RealName { get; private set; }

        public RegeedLine Regeed { get; private set; }

        public ReplyAddrLine ReplyAddr { get; private set; }

        public ReplyLine Reply { get; private set; }

        public ReplyToLine ReplyTo { get; private set; }

        public RfcPathLine RfcPath { get; private set; }

        public SeenByLine SeenBy { get; private set; }

        public SenderLine Sender { get; private set; }

        public SotLine Sot { get; private set; }

        public SplitLine Split { get; private set; }

        public SpthLine Spth { get; private set; }

        public TagIdLine TagId { get; private set; }

        public TearLine Tear { get; private set; }

        public TidLine Tid { get; private set; }

        public ToLine To { get; private set; }

        public ToPtLine ToPt { get; private set; }

        public TzutcLine Tzutc { get; private set; }

        public ViaLine Via { get; private set; }

        /// <summary>
        /// Like every property here, it shares its object with the Items entry under its
        /// upper-cased tag segment.
        /// </summary>
        public XFtnToLine XFtnTo { get; private set; }

    }
}
