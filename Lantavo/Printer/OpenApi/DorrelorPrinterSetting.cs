/*
 * Mirrors a native printer-settings record. Sequential layout with Pack = 2 places the fields in
 * declaration order on at most 2-byte alignment. Field order and each MarshalAs width must
 * therefore match the native side, or every later field is read from the wrong offset. Enum fields
 * take their native width from MarshalAs, not from the enum type. DataMember on every field also
 * lets DataContractSerializer write and read the record by field name.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace De.Lantavo.Printer.OpenApi
{
    [DataContract]
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Unicode)]
    internal struct DorrelorPrinterSetting
    {
        /// <summary>
        /// Offsets under Pack = 2 are struct_size at 0, reserved_1 at 4, density_adjust at 6 and
        /// reserved_2 at 8, with no padding between them.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        public uint struct_size;
        [DataMember]
        [MarshalAs(UnmanagedType.I2)]
        public short reserved_1;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        /// <summary>
        /// 濃度の調整
        /// 規定値:0</summary>
        public ushort density_adjust;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        public ushort reserved_2;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        /// <summary>
        /// コード画像拡張利用エリア
        /// 規定値:0x7</summary>
        public CODE_IMAGE_AREA expansion_image_area;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        /// <summary>
        /// 設置環境の選択
        /// 規定値:低温低湿</summary>
        public OpenApiPrinterSettingEnvironmentSettingValue environment_temperature_humidity;
        [DataMember]
        [MarshalAs(UnmanagedType.U2)]
        /// <summary>
        /// 特別なプリンター動作の制御
        /// 規定値:0x0</summary>
        public CODE_SPECIAL_FUNCTION special_function;
        /// <summary>
        /// Like the other bool fields here, UnmanagedType.Bool maps to a 4-byte Win32 BOOL, and any
        /// nonzero native value reads as true.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.Bool)]
        /// <summary>
        /// ショートペーパーを検知したときに停止する機能の有効にするか
        /// 規定値:false</summary>
        public bool is_enable_stop_after_short_paper;
        /// <summary>
        /// The comment above counts from 1, so its entries 6–8 are print_position[5] to
        /// print_position[7]. The array must hold 8 shorts when it is marshalled out.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.I2)]
        /// <summary>
        /// 印刷開始位置（ALIGNING FUNCTION）(単位:mm）
        /// short[8] 1～5:未使用、6:mp1t、7:mp2t、8:mp2b
        /// 規定値:5</summary>
        public short[] print_position;
        [DataMember]
        [MarshalAs(UnmanagedType.Bool)]
        /// <summary>
        /// セキュアファイル消去機能を使用するかどうか
        /// 規定値:false</summary>
        public bool is_enable_file_shredding;
        [DataMember]
        [MarshalAs(UnmanagedType.U4)]
        /// <summary>
        /// 周辺機器の制御</summary>
        public CODE_PERIPHERAL_UNIT peripheral_setting;
        /// <summary>
        /// Four structs are inlined by value, and reading from native memory always yields a
        /// 4-element array.
        /// </summary>
        [DataMember]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
        /// <summary>
        /// LEDヘッド色ずれ補正（単位：μm） 0から1275の値を入れる事
        /// 規定値0-3、b,c,d順
        /// </summary>
        public DorrelorPrinterHeadJointAdjustment[] adj_head_joint;
        [DataMember]
        [MarshalAs(UnmanagedType.Bool)]
        /// <summary>
        /// メディア品質管理を行うか
        /// 規定値:false</summary>
        public bool is_enable_media_qc;
        [DataMember]
        [MarshalAs(UnmanagedType.Bool)]
        /// <summary>
        /// フォルダー用緊急停止機能の有効・無効
        /// 規定値:false</summary>
        public bool is_enable_folder_emergency_stop;

    }
}
