/*
 * Mirrors a native printer-status record used through interop. It carries readiness and unit
 * availability, call and error codes with a page GUID, warnings and folder connection, paper-deck
 * and toner levels, and a run of usage counters. Pack = 1 inserts no padding, so offsets follow
 * directly from the MarshalAs widths in declaration order. Reordering, inserting or resizing a
 * field shifts everything after it. Fixed-length arrays are inlined by value rather than
 * referenced, and DataMember lets the whole record also be serialized with DataContractSerializer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace De.Lantavo.Printer.OpenApi
{
    [DataContract]
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    internal struct DorrelorPrinterStatus
    {
        /// <summary>
        /// Traced offsets are struct_size at 0, the nine 4-byte fields from ready_status through
        /// opcall_toner at 4–39, opcall_page_id at 40–55, warning at 56, folder_status at 60 and
        /// paperdeck from 64.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        public uint struct_size;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// プリンターステータス
        /// 規定値:(-1:デフォルト値) 1:プリンターは印刷可能状態 2:プリンターで印刷中 3:プリンターはスリープ状態</summary>
        public CODE_INTEGRATED_READY_STATUS ready_status;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// 使用可能ユニット情報
        /// 規定値:0</summary>
        public CODE_AVAILABLE_UNIT available_unit;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// プリンターの状態
        /// 規定値:0</summary>
        public CODE_PRINTER_STATUS printer_status;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// Call-E機能が表示する呼出コード
        /// 規定値:0</summary>
        public CODE_CE_CALL cecall_code;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// OP-Call画面のCall-E機能が表示するコード
        /// 規定値:0</summary>
        public CODE_OP_CALL opcall;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// OP-Callシステムコード情報。正常は0、異常は1以上。
        /// 規定値:0</summary>
        public CODE_OP_CALL_SYSTEM opcall_system;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// OP-Call用紙ジャム情報
        /// 規定値:0</summary>
        public CODE_JAM opcall_paperjam_code;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// OP-Call ドアオープン情報
        /// 規定値:0</summary>
        public CODE_DOOROPEN opcall_dooropen_code;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// OP-Callトナー情報。トナーなしは1、エラーは2
        /// 規定値:0</summary>
        public CODE_OP_CALL_TONER opcall_toner;
        /// <summary>
        /// Marshalled inline as the 16-byte Guid structure, which is why the following field,
        /// warning, starts 16 bytes later at offset 56.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.Struct)]
        /// <summary>
        /// 印刷データのGUID。ドライバーから実行された物に関してはドライバーから渡されるGUIDと同じになる。
        /// 規定値:0</summary>
        public Guid opcall_page_id;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// ワーニング情報
        /// 規定値:0</summary>
        public CODE_WARNING warning;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// フォルダー接続ステータス (SFP-H14xU のみ有効)
        /// 規定値:(-1:デフォルト値) 0:未接続</summary>
        ///<remarks> 接続されていないときは 0 が設定され、接続されているときは 0 以外が設定される。</remarks>
        public CODE_FOLDER_CONNECTION_STATUS folder_status;
        /// <summary>
        /// SizeConst fixes eight entries no matter how many decks a printer has. The marshaller
        /// always produces an 8-element array on the way in, and an outgoing array must also have
        /// 8.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.Struct)]
        /// <summary>
        /// ペーパーデッキ内の用紙残量(制御でまとめて送られてくるデータを格納しているが、それはプリンターの最大給紙段数分なので実際の給紙段数-1の情報が格納される。)
        /// 規定値:0</summary>
        public DorrelorPrinterPaperDeckInfo[] paperdeck;
        /// <summary>
        /// Four shorts take 8 bytes inline. Because the index-to-toner mapping depends on the
        /// model, as noted above, one fixed index does not name the same toner on every model.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I2)]
        /// <summary>
        /// トナー情報
        /// 規定値:0</summary>
        /// DorrelorPrinterStatus.toner_levelはインディックス0x0~0x3まで、CMYKの順番で格納されている。
        /// ただし、PT-R5はCMYK番目に格納されるが、SFP-A14Nが格納されるのは見開きの側をK、00、それ以外、C、M、Yとなっている。
        /// この場合0x0を外側のトナー情報、0x1を内側の裏トナー情報、0x2と0x3は空(IMG_DENSITY_DATA_IDX_00)として扱う必要がある。
        public short[] toner_level;
        /// <summary>
        /// total_counter and every counter_A to counter_G are uint, covering 0 to 4,294,967,295. An
        /// unchecked cast to int turns a reading of 3,000,000,000 into -1,294,967,296.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// 印刷枚数を表す。従来でいう、エンジン枚数で表す。
        /// 規定値:0</summary>
        public uint total_counter;
        /// <summary>
        /// From here the counters come in pairs: each unit_counter_X (I4) precedes the counter_X
        /// (U4) it qualifies, for X from A to G, taking 8 bytes per pair.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// カウンターの単位(片面、または両面)
        /// 規定値:0</summary>
        public CODE_COUNTER_UNIT unit_counter_A;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// カウンター(モノクロ) 枚数
        /// 規定値:0</summary>
        public uint counter_A;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// カウンターの単位(片面、または両面)
        /// 規定値:0</summary>
        public CODE_COUNTER_UNIT unit_counter_B;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// カウンター(モノクロ以外)の片面、または両面。
        /// 規定値:0</summary>
        public uint counter_B;
        /// <summary>
        /// Five maintenance-counter structs sit inline between counter_B and unit_counter_C. Their
        /// native size therefore decides the offset of every counter pair from C onward.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.Struct)]
        /// <summary>
        /// メンテナンスカウンター
        /// 規定値:0</summary>
        public DorrelorPrinterPreventiveMaintenanceCounter[] pm_counter;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// カウンター単位(片面、または両面)
        /// 規定値:0</summary>
        public CODE_COUNTER_UNIT unit_counter_C;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// カウンター(トナーリカバーボトル回転数)
        /// 規定値:0</summary>
        public uint counter_C;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// カウンター単位(片面、または両面)
        /// 規定値:0</summary>
        public CODE_COUNTER_UNIT unit_counter_D;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// カウンター(モノクロ以外のトナー供給回数)---(-ADF)
        /// 規定値:0</summary>
        public uint counter_D;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// カウンター単位(片面、または両面)
        /// 規定値:0</summary>
        public CODE_COUNTER_UNIT unit_counter_E;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// カウンター(用紙整合動作用紙切れ回数)
        /// 規定値:0</summary>
        public uint counter_E;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// カウンター単位(片面、または両面)
        /// 規定値:0</summary>
        public CODE_COUNTER_UNIT unit_counter_F;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// カウンター(ショートペーパー検知枚数)
        /// 規定値:0</summary>
        public uint counter_F;
        [DataMember]
        [MarshalAs(UnmanagedType.I4)]
        /// <summary>
        /// カウンター単位(片面、または両面)
        /// 規定値:0</summary>
        public CODE_COUNTER_UNIT unit_counter_G;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// カウンター(カラー小粒トナー回収部清掃回数)
        /// 規定値:0</summary>
        public uint counter_G;
    }
}
