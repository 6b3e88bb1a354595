/*
 * Maps the 58-byte type 2.2 packet header to and from a binary stream, with checked properties
 * over the raw fields. The private fields are declared in on-disk order with Pack = 1, and Read
 * and Write walk that same order. Field offsets therefore follow from their sizes: the subversion
 * word sits at offset 16, which is where IsPacketType looks. Read assigns through the property
 * setters, while Write emits the private fields directly and so needs every array allocated, as
 * the int constructor does. The address, password and domain properties convert between raw fields
 * and FtsAddress or string forms.
 */
using System;


using System.Runtime.InteropServices;
using System.Text;
using TalveTor.Fts.Common.Exceptions;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;



namespace TalveTor.Fts.Common.Packets
{
    /// <summary>
    /// Структура заголовка пакета типа 2.2
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FtsPacketType22 : IPacketHeader
    {
        /// <summary>Узел отправителя</summary>
        private UInt16 m_OrigNode;

        /// <summary>Узел получателя</summary>
        private UInt16 m_DestNode;

        /// <summary>Пойнт отправителя</summary>
        private UInt16 m_OrigPoint;

        /// <summary>Пойнт получателя</summary>
        private UInt16 m_DestPoint;

        /// <summary>Зарезервировано (байты: 8)</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] m_Reserved;

        /// <summary>Подверсия пакета</summary>
        private UInt16 m_PktSubVersion;

        /// <summary>Версия пакета</summary>
        private UInt16 m_PktVersion;

        /// <summary>Сеть отправителя </summary>
        private UInt16 m_OrigNet;

        /// <summary>Сеть получателя</summary>
        private UInt16 m_DestNet;

        /// <summary>Код продукта</summary>
        private byte m_ProdCode;

        /// <summary>Версия продукта</summary>
        private byte m_ProdRevision;

        /// <summary>Пароль</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] m_Pswd;

        /// <summary>Зона отправителя</summary>
        private UInt16 m_OrigZone;

        /// <summary>Зона получателя</summary>
        private UInt16 m_DestZone;

        /// <summary>Домен отправителя</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] m_OrigDomain;

        /// <summary>Домен получателя</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] m_DestDomain;

        /// <summary>Данные продукта (4 байта)</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private byte[] m_ProdData;

        /// <summary>
        /// Конструктор. Инициализация пакета для типа 2.2
        /// </summary>
        public FtsPacketType22(int dummy)
        {
            // The argument is ignored. Every byte array is allocated here at its fixed size. A
            // default(FtsPacketType22) has null arrays, which Write and the domain setters cannot
            // handle.
            m_OrigNode = 0;
            m_DestNode = 0;
            m_OrigPoint = 0;
            m_DestPoint = 0;
            m_Reserved = new byte[8];

            // Subversion 2 and version 2 mark the header as type 2.2. IsPacketType checks exactly
            // these values, and their setters accept only 2.
            m_PktSubVersion = 2;
            m_PktVersion = 2;
            m_OrigNet = 0;
            m_DestNet = 0;
            m_ProdCode = 0;
            m_ProdRevision = 0;
            m_Pswd = new byte[8];
            m_OrigZone = 0;
            m_DestZone = 0;
            m_OrigDomain = new byte[8];
            m_DestDomain = new byte[8];
            m_ProdData = new byte[4];
        }

        /// <summary>
        /// A type 2.2 header with the shared fields of another header type.
        /// </summary>
        public FtsPacketType22(IPacketHeader header)
            : this(0)
        {
            // this(0) runs first so the arrays exist before the converter receives this. The
            // struct the converter returns then replaces every field at once.
            this = PacketHeaderConverter.Convert(this, header);
        }


        /// <summary>
        /// Определить, тот ли это тип пакета
        /// </summary>
        public bool IsPacketType(System.IO.BinaryReader reader)
        {
            // Streams shorter than the 58-byte header are rejected without reading anything.
            if (reader.BaseStream.Length >= HeaderSize)
            {
                try
                {
                    // Offset 16 follows the four 2-byte address words and the 8 reserved bytes.
                    // The seek moves the stream, so a caller must reposition before reading on;
                    // Read seeks back to 0 on its own.
                    reader.BaseStream.Seek(16, System.IO.SeekOrigin.Begin);
                    // Subversion comes before version on disk, and BinaryReader reads both as
                    // little-endian.
                    UInt16 subVersion = reader.ReadUInt16();
                    UInt16 version = reader.ReadUInt16();
                    return version == 2 && subVersion == 2;
                }
                catch
                {
                }
            }
            // An exception from the seek or the reads inside the try is swallowed and reported
            // here as false.
            return false;
        }

        /// <summary>
        /// Чтение заголовка пакета типа 2.2 из потока
        /// </summary> 
        public void Read(System.IO.BinaryReader reader)
        {
            // The whole header must fit. Because reading starts at 0, a length of at least 58 also
            // guarantees that each ReadBytes below returns its full count.
            if (reader.BaseStream.Length < HeaderSize)
            {
                throw new UnsupportedFormatException("Invalid packet header size");
            }

            // Reading always starts at the beginning of the stream, whatever the current position
            // is.
            reader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            // Fields are assigned through the properties rather than the private fields, so each
            // value passes its setter's check. If a later step throws, the fields already assigned
            // stay changed.
            OrigNode  = reader.ReadUInt16();
            DestNode  = reader.ReadUInt16();
            OrigPoint = reader.ReadUInt16();
            DestPoint = reader.ReadUInt16();
            // The Reserved setter ignores what it is given and stores eight fresh zero bytes, so
            // the reserved bytes read here are not kept.
            Reserved  = reader.ReadBytes(8);
            // тип пакета 2.2 --  2 байта
            PktSubVersion = reader.ReadUInt16();
            // тип пакета 2.2 --  2 байта
            PktVersion = reader.ReadUInt16();
            OrigNet    = reader.ReadUInt16();
            DestNet    = reader.ReadUInt16();
            // Product code and revision are single bytes at offsets 24 and 25.
            ProdCode   = reader.ReadByte();
            ProdRevision = reader.ReadByte();
            // Password, the two domains and the product data are fixed-size arrays at offsets 26,
            // 38, 46 and 54. ProdData ends at byte 58.
            Pswd = reader.ReadBytes(8);
            OrigZone = reader.ReadUInt16();
            DestZone = reader.ReadUInt16();
            OrigDomain = reader.ReadBytes(8);
            DestDomain = reader.ReadBytes(8);
            ProdData = reader.ReadBytes(4);
        }

        /// <summary>
        /// Запись заголовка пакета типа 2.2 в поток
        /// </summary> 
        public void Write(System.IO.BinaryWriter writer)
        {
            // Writes the private fields in the order Read consumes them, starting at the writer's
            // current position with no seek. Unlike Read, no setter checks run here.
            writer.Write(m_OrigNode);
            writer.Write(m_DestNode);
            writer.Write(m_OrigPoint);
            writer.Write(m_DestPoint);
            // Each byte array is written at its full length. The 8- and 4-byte sizes kept by the
            // constructor and the setters are what hold the total at 58 bytes.
            writer.Write(m_Reserved);

            writer.Write(m_PktSubVersion);
            writer.Write(m_PktVersion);
            writer.Write(m_OrigNet);
            writer.Write(m_DestNet);
            writer.Write(m_ProdCode);
            writer.Write(m_ProdRevision);
            writer.Write(m_Pswd);
            writer.Write(m_OrigZone);
            writer.Write(m_DestZone);
            writer.Write(m_OrigDomain);
            writer.Write(m_DestDomain);
            writer.Write(m_ProdData);
        }

        /// <summary>
        /// Присвоение метаданных в новый пакет
        /// </summary>
        /// <param name="source">присваиваемые свойства</param>
        public void Assign(FtsPacketType22 source)
        {
            // Copies through the setters, so every value is checked again. The two version fields
            // are not copied, and their setters only allow 2 anyway. Arrays are shared by
            // reference rather than duplicated, except Reserved, whose setter replaces it with
            // zeros.
            this.OrigNode = source.OrigNode;
            this.DestNode = source.DestNode;
            this.OrigPoint = source.OrigPoint;
            this.DestPoint = source.DestPoint;
            this.Reserved = source.Reserved;
            this.OrigNet = source.OrigNet;
            this.DestNet = source.DestNet;
            this.ProdCode = source.ProdCode;
            this.ProdRevision = source.ProdRevision;
            this.Pswd = source.Pswd;
            this.OrigZone = source.OrigZone;
            this.DestZone = source.DestZone;
            this.OrigDomain = source.OrigDomain;
            this.DestDomain = source.DestDomain;
            this.ProdData = source.ProdData;
        }


        /// <summary>Представление заголовка в виде строки.</summary>
        public override string ToString()
        {
            // ProductCode is shown as four hex digits, so a ProdCode of 0x1A gives 001A. The
            // password is shown decoded.
            return string.Format("Type 2.2: {0} -> {1}, {2}, Product {3}, {4}", OrigAddress, DestAddress, Password, ProductCode.ToString("X4"), ProdRevision);
        }

                #region IPacketHeader Members

        /// <summary>Размер заголовка</summary>
        /// <remarks>Для Type.2.2 размер равен 58.</remarks>
        public int HeaderSize { get { return 58; } }

        /// <summary>Название заголовка</summary>
        public string HeaderName { get { return "Type22"; } }

        #endregion

        #region ======= Свойства пакета =======
        /// <summary>Адрес отправителя</summary>
        /// <remarks>В явном виде.</remarks>
        public FtsAddress OrigAddress
        {
            get
            {
                // The address is rebuilt from the five stored parts on each read, so changing the
                // returned FtsAddress does not change the header.
                return new FtsAddress(OrigZone, OrigNet, OrigNode, OrigPoint, this.OriginDomain);
            }
            set
            {
                // Parts are stored one at a time through their checked setters, zone first and
                // domain last. If a check throws, the parts stored before it stay updated.
                OrigZone = value.Zone;
                OrigNet = value.Net;
                OrigNode = value.Node;
                OrigPoint = value.Point;
                OriginDomain = value.Domain;
            }
        }

        /// <summary>Адрес получателя</summary>
        /// <remarks>В явном виде.</remarks>
        public FtsAddress DestAddress
        {
            get
            {
                return new FtsAddress(DestZone, DestNet, DestNode, DestPoint, this.DestinationDomain);
            }

            set
            {
                // The same order and rules as OrigAddress apply here to the destination fields.
                DestZone = value.Zone;
                DestNet = value.Net;
                DestNode  = value.Node;
                DestPoint = value.Point;
                DestinationDomain = value.Domain;
            }
        }

        /// <summary>Дата - время создания пакета</summary>
        public DateTime DateTime
        {
            // This layout stores no creation time, so the getter always returns the same fixed
            // DateTime and the setter discards its value.
            get { return new DateTime(1900, 1, 1); }
            set { }
        }

        /// <summary>Скорость подключения (bps)</summary>
        public UInt16 MaxBaudRate
        {
            // This layout has no baud-rate field, so reads return 0 and writes are dropped.
            get { return 0; }
            set { }
        }

        /// <summary>Пароль</summary>
        public string Password
        {
            get
            {
                // PropertyHelper handles decoding and encoding of the Pswd bytes. The setter asks
                // for exactly 8 bytes, which the Pswd length check requires.
                return PropertyHelper.DecodeBytes(Pswd);
            }
            set
            {
                Pswd = PropertyHelper.EncodeString(value, 8);
            }
        }

        /// <summary> код продукта</summary>
        public UInt16 ProductCode
        {
            // The 8-bit ProdCode is widened by pairing it with a zero byte. On a little-endian
            // machine this equals the byte's own value, so 0x1A gives 0x001A.
            get { return BitConverter.ToUInt16(new byte[] { ProdCode, 0 }, 0); }
            // Only the first byte of the value is kept. On little-endian that is the low byte, so
            // 0x1234 stores 0x34 and the high byte is lost.
            set { ProdCode = BitConverter.GetBytes(value)[0]; }
        }

        /// <summary>Домен отправителя</summary>
        public string OriginDomain
        {
            get
            {
                return PropertyHelper.DecodeBytes(OrigDomain);
            }
            set
            {
                // The target length is taken from the current array, so OrigDomain must already be
                // allocated. Its 8 bytes then match the exact-length check in the OrigDomain
                // setter.
                OrigDomain = PropertyHelper.EncodeString(value, OrigDomain.Length);
            }
        }

        /// <summary>Домен получателя</summary>
        public string DestinationDomain
        {
            get
            {
                return PropertyHelper.DecodeBytes(DestDomain);
            }
            set
            {
                // As with OriginDomain, the current 8-byte array sets the encoded length.
                DestDomain = PropertyHelper.EncodeString(value, DestDomain.Length);
            }
        }

        /// <summary>
        /// Узел отправителя
        /// </summary>
        public UInt16 OrigNode
        {
            get
            {
                return m_OrigNode;
            }
            set
            {
                // The node is bounded by the FtsConst node limits through PropertyHelper. The same
                // pattern guards each node, point, net and zone setter, each with its own limit
                // pair.
                m_OrigNode = PropertyHelper.CheckUShortValue(value, "OrigNode", Consts.FtsConst.AddressMinNode, Consts.FtsConst.AddressMaxNode);
            }
        }

        /// <summary>
        /// Узел получателя
        /// </summary>
        public UInt16 DestNode
        {
            get
            {
                return m_DestNode;
            }
            set
            {
                m_DestNode = PropertyHelper.CheckUShortValue(value, "DestNode", Consts.FtsConst.AddressMinNode, Consts.FtsConst.AddressMaxNode);
            }
         }

        /// <summary>
        /// Пойнт отправителя
        /// </summary>
        public UInt16 OrigPoint
        {
            get
            {
                return m_OrigPoint;
            }
            set
            {
                m_OrigPoint = PropertyHelper.CheckUShortValue(value, "OrigPoint", Consts.FtsConst.AddressMinPoint, Consts.FtsConst.AddressMaxPoint);
            }
        }

        /// <summary>
        /// Пойнт получателя
        /// </summary>
        public UInt16 DestPoint
        {
            get
            {
                return m_DestPoint;
            }
            set
            {
                m_DestPoint = PropertyHelper.CheckUShortValue(value, "DestPoint", Consts.FtsConst.AddressMinPoint, Consts.FtsConst.AddressMaxPoint);
            }
        }

        /// <summary>
        /// Зарезервировано.
        /// </summary>
        public byte[] Reserved
        {
            get { return m_Reserved; }
            // The incoming value is ignored. Every assignment, including those from Read and
            // Assign, leaves eight zero bytes.
            set { m_Reserved = new byte[8]; }
        }

        /// <summary>
        /// Подверсия.
        /// </summary>
        public UInt16 PktSubVersion
        {
            get
            {
                return m_PktSubVersion;
            }
            set
            {
                // Both limits are 2, so only subversion 2 is accepted, matching what IsPacketType
                // tests.
                m_PktSubVersion = PropertyHelper.CheckUShortValue(value, "PktSubVersion", 2, 2);
            }
         }

        /// <summary>
        /// Версия пакета.
        /// </summary>
        public UInt16 PktVersion
        {
            get
            {
                return m_PktVersion;
            }
            set
            {
                // As with PktSubVersion, only 2 passes the check.
                m_PktVersion = PropertyHelper.CheckUShortValue(value, "PktVersion", 2, 2);
            }
        }

        /// <summary>
        /// Сеть отправителя 
        /// </summary>
        public UInt16 OrigNet
        {
            get
            {
                return m_OrigNet;
            }
            set
            {
                m_OrigNet = PropertyHelper.CheckUShortValue(value, "OrigNet", Consts.FtsConst.AddressMinNet, Consts.FtsConst.AddressMaxNet);
            }
         }

        /// <summary>
        /// Сеть получателя
        /// </summary>
        public UInt16 DestNet
        {
            get
            {
                return m_DestNet;
            }
            set
            {
                m_DestNet = PropertyHelper.CheckUShortValue(value, "DestNet", Consts.FtsConst.AddressMinNet, Consts.FtsConst.AddressMaxNet);
            }
         }

        /// <summary>
        /// Продуктовый код.
        /// </summary>
        public byte  ProdCode
        {
            get
            {
                return m_ProdCode;
            }
            set
            {
                // The bounds 0 to 255 cover the whole byte range.
                m_ProdCode = PropertyHelper.CheckByteValue(value, "ProdCode", 0, 255);
            }         
        }

        /// <summary>
        /// Версия продукта. Номер версии продукта.
        /// </summary>
        public byte ProdRevision
        {
            get
            {
                return m_ProdRevision;
            }
            set
            {
                m_ProdRevision = PropertyHelper.CheckByteValue(value, "ProdRevision", 0, 255);
            }   
        }

        /// <summary>
        /// Пароль
        /// <remarks>Длина - 8 байт</remarks>
        /// </summary>
        public byte[] Pswd
        {
            get
            {
                return m_Pswd;         
            }
            set
            {
                // Only an array of exactly 8 bytes is stored, by reference. Any other length
                // throws ArgumentOutOfRangeException, and a null value fails on Length with a
                // NullReferenceException.
                if (value.Length == 8)
                {
                    m_Pswd = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Pswd", "Password must be 8 bytes");
                }
            }            
        }

        /// <summary>
        /// Зона отправителя 
        /// </summary>
        public UInt16 OrigZone
        {
            get
            {
                return m_OrigZone;
            }
            set
            {
                m_OrigZone = PropertyHelper.CheckUShortValue(value, "OrigZone", Consts.FtsConst.AddressMinZone, Consts.FtsConst.AddressMaxZone);
            }
         }

        /// <summary>
        /// Зона получателя
        /// </summary>
        public UInt16 DestZone
        {
            get
            {
                return m_DestZone;
            }
            set
            {
                m_DestZone = PropertyHelper.CheckUShortValue(value, "DestZone", Consts.FtsConst.AddressMinZone, Consts.FtsConst.AddressMaxZone);
            }
         }

        /// <summary>Домен отправителя.
        /// <remarks>Должен иметь длину строго 8 байт.</remarks></summary>
        public byte[] OrigDomain
        {
            get { return m_OrigDomain; }
            set
            {
                // The same exact-length rule as Pswd applies: 8 bytes, or
                // ArgumentOutOfRangeException.
                if (value.Length == 8)
                {
                    m_OrigDomain = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("OrigDomain", "Origin Domain Name must be 8 Character Max.\n");
                }
            }
        }

        /// <summary>Домен получателя.
        /// <remarks>Должен иметь длину строго 8 байт.</remarks>
        /// </summary>
        public byte[] DestDomain
        {
            get { return m_DestDomain; }
            set
            {
                // The same 8-byte rule applies as for OrigDomain.
                if (value.Length == 8)
                {
                    m_DestDomain = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("DestDomain", "Destination Domain Name Must be 8 Character Max.\n");
                }
            }
        }

        /// <summary>
        /// Данные продукта.
        /// <remarks>Должен иметь длину 4 байта.</remarks>
        /// </summary>
        public byte[] ProdData
        {
            get { return m_ProdData; }
            set
            {
                // Exactly 4 bytes are required; this array is the last field of the 58-byte
                // header.
                if (value.Length == 4)
                {
                    m_ProdData = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("ProdData", "ProdData Length Must be 4 Bytes.\n");
                }
            }
        }
        #endregion
    }
}
