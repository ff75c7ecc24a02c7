/*
 * Value sets for the managed layer: internal type-info op codes and flag bits, plus public enums
 * for sessions, legitimation, keys, storage, subscriptions, member layout and data types. Most are
 * plain runs from 0. Several are bit sets whose flags are single bits, and some of these have mask
 * members for testing one part with &. Several give two names to one value; the value can't tell
 * those names apart, so ToString may print either.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Codes 0 to 4 are not bits, so one value names one kind, and ORing two gives another code;
    /// for example, PlainMemberBool | StructMember is 3, which is StructMemberBool.
    /// </summary>
    internal enum TypeInfoStructOpCode
    {
        PlainMember = 0,
        PlainMemberBool = 1,
        StructMember = 2,
        StructMemberBool = 3,
        MultiInstanceMember = 4
    }

    /// <summary>
    /// Byte-backed, with one bit per member from 1 to 64, so any mix of the seven fits in one byte
    /// and bit 128 stays free; for example, SM | PM is 5, and (value &amp; PM) != 0 tests PM alone.
    /// </summary>
    internal enum TypeInfoStructFlags : byte
    {
        SM = 1,
        SMB = 2,
        PM = 4,
        PMB = 8,
        MIM = 16,
        SP = 32,
        FBP = 64
    }

    /// <summary>
    /// Unkonwn sits at 0, so a default-initialised status reads as Unkonwn.
    /// </summary>
    public enum L4Statuses
    {
        Unkonwn = 0,
        Connected = 1,
        Disconnected = 2,
        Broken = 3
    }

    /// <summary>
    /// Level 5 takes 0, so a default value means Legitimation_Level_5; levels 1 to 3 keep their own
    /// numbers, and UseHint is -2. Values 0 to 3 match ServiceLegitimationLevel by number, so a
    /// cast between the two keeps the level.
    /// </summary>
    public enum LegitimationLevel
    {
        Legitimation_Level_5 = 0,
        Legitimation_Level_1 = 1,
        Legitimation_Level_2 = 2,
        Legitimation_Level_3 = 3,
        UseHint = -2
    }

    /// <summary>
    /// Each Vn equals n * 64, so V5 is 320 and value / 64 gives back n; OMSVersionActual shares 768
    /// with V12, so the two compare equal.
    /// </summary>
    public enum OMSSessionVersion
    {
        OMSVersionUndefined = 0,
        OMSVersionV1 = 64,
        OMSVersionV2 = 128,
        OMSVersionV3 = 192,
        OMSVersionV4 = 256,
        OMSVersionV5 = 320,
        OMSVersionV6 = 384,
        OMSVersionV7 = 448,
        OMSVersionV8 = 512,
        OMSVersionV9 = 576,
        OMSVersionV10 = 640,
        OMSVersionV11 = 704,
        OMSVersionV12 = 768,
        OMSVersionActual = 768
    }

    /// <summary>
    /// States run 0 to 4 with ObjectStateInvalid at 0, so an unset value reads as invalid.
    /// </summary>
    public enum ObjectStateType
    {
        ObjectStateInvalid = 0,
        ObjectStatePassive = 1,
        ObjectStateActive = 2,
        ObjectStateMarkedForDeletionPassive = 3,
        ObjectStateMarkedForDeletionActive = 4
    }

    /// <summary>
    /// Members come in pairs with the ReadOnly member one step higher, so value &amp; 1 marks
    /// read-only and value &gt;&gt; 1 picks Public, Internal, Protected or Constant (0 to 3); for
    /// example, 5 is ProtectedReadOnly, 5 &amp; 1 is 1 and 5 &gt;&gt; 1 is 2.
    /// </summary>
    public enum PLMAccessability
    {
        PLMAccessabilityPublic = 0,
        PLMAccessabilityReadOnly = 1,
        PLMAccessabilityInternal = 2,
        PLMAccessabilityInternalReadOnly = 3,
        PLMAccessabilityProtected = 4,
        PLMAccessabilityProtectedReadOnly = 5,
        PLMAccessabilityConstant = 6,
        PLMAccessabilityConstantReadOnly = 7
    }

    /// <summary>
    /// A run from 0 to 7, so ORing two sections doesn't keep both: Input | Output gives 3, which is
    /// InOut, and Input | Static gives 5, which is Dynamic.
    /// </summary>
    public enum PLMSection
    {
        PLMSectionUndefined = 0,
        PLMSectionInput = 1,
        PLMSectionOutput = 2,
        PLMSectionInOut = 3,
        PLMSectionStatic = 4,
        PLMSectionDynamic = 5,
        PLMSectionRetval = 6,
        PLMSectionOperand = 7
    }

    /// <summary>
    /// Choices 0 to 4; a default value is PlacementAddFirstChild.
    /// </summary>
    public enum PlacementHint
    {
        PlacementAddFirstChild = 0,
        PlacementAddLastChild = 1,
        PlacementAddBeforeChild = 2,
        PlacementAddAfterChild = 3,
        PlacementAddDontCare = 4
    }

    /// <summary>
    /// A default value is NoOptions (0), not DoNotUpdateProxy (2).
    /// </summary>
    public enum ProxyUpdatePolicyOptions
    {
        NoOptions = 0,
        UpdateProxy = 1,
        DoNotUpdateProxy = 2
    }

    /// <summary>
    /// Every value is a multiple of 256, so the low byte is always 0; for example, KeyFamilyTIM is
    /// 33024 = 129 * 256 and KeyFamilyNoSecurity is 65280 = 255 * 256.
    /// </summary>
    public enum PublicKeyFamily
    {
        KeyFamilyCPU1500 = 0,
        KeyFamilyCPU1200 = 256,
        KeyFamilyWinAC = 512,
        KeyFamilyVPLC = 768,
        KeyFamilyTIM = 33024,
        KeyFamilyNoSecurity = 65280
    }

    /// <summary>
    /// Single bits 2, 4 and 16 with no member at 0, so a default PublicKeyType has no name.
    /// </summary>
    public enum PublicKeyType
    {
        CPUPublicKey = 2,
        FamilyPublicKey = 4,
        CommPublicKey = 16
    }

    /// <summary>
    /// Codes 0 to 24 in one run; ScalarValueTypeV2 carries on at 25, so no number names a member of
    /// both enums.
    /// </summary>
    public enum ScalarValueType
    {
        ScalarVT_OMS_VOID = 0,
        ScalarVT_OMS_BOOL = 1,
        ScalarVT_OMS_UINT8 = 2,
        ScalarVT_OMS_UINT16 = 3,
        ScalarVT_OMS_UINT32 = 4,
        ScalarVT_OMS_UINT64 = 5,
        ScalarVT_OMS_INT8 = 6,
        ScalarVT_OMS_INT16 = 7,
        ScalarVT_OMS_INT32 = 8,
        ScalarVT_OMS_INT64 = 9,
        ScalarVT_OMS_BITSET8 = 10,
        ScalarVT_OMS_BITSET16 = 11,
        ScalarVT_OMS_BITSET32 = 12,
        ScalarVT_OMS_BITSET64 = 13,
        ScalarVT_OMS_REAL32 = 14,
        ScalarVT_OMS_REAL64 = 15,
        ScalarVT_OMS_TIMESTAMP = 16,
        ScalarVT_OMS_TIMESPAN = 17,
        ScalarVT_OMS_RID = 18,
        ScalarVT_OMS_AID = 19,
        ScalarVT_OMS_BLOB = 20,
        ScalarVT_OMS_STRING = 21,
        ScalarVT_OMS_VARIANT = 22,
        ScalarVT_OMS_STRUCT = 23,
        ScalarVT_OMS_WSTRING_obsolete = 24
    }

    /// <summary>
    /// Its values 25 and 26 have no name when cast to ScalarValueType.
    /// </summary>
    public enum ScalarValueTypeV2
    {
        ScalarVT_OMS_S7_STRING = 25,
        ScalarVT_OMS_S7_WSTRING = 26
    }

    /// <summary>
    /// None is 0, and CSI and TLS are the single bits 2 and 4; 1 has no name.
    /// </summary>
    public enum SecurityType
    {
        SecurityTypeNone = 0,
        SecurityTypeCSI = 2,
        SecurityTypeTLS = 4
    }

    /// <summary>
    /// Values 0 to 3 mirror LegitimationLevel; Delegitimated (4) has no match there, and UseHint
    /// (-2) has none here.
    /// </summary>
    public enum ServiceLegitimationLevel
    {
        Legitimated_for_Level_5 = 0,
        Legitimated_for_Level_1 = 1,
        Legitimated_for_Level_2 = 2,
        Legitimated_for_Level_3 = 3,
        Delegitimated = 4
    }

    public enum ServiceTimeoutType
    {
        ServiceTimeoutUndefined = 0,
        ServiceTimeoutBlockingCall = 1,
        ServiceTimeoutNonBlockingCall = 2
    }

    /// <summary>
    /// A run from 0 to 5, with TransactionTypeNoSequence as the default.
    /// </summary>
    public enum ServiceTransactionType
    {
        TransactionTypeNoSequence = 0,
        TransactionTypeBestEffort = 1,
        TransactionTypeCollective = 2,
        TransactionTypeDelayedStore = 3,
        TransactionTypeDelayedConsistency = 4,
        TransactionTypeDelayedConsistencyPreDelete = 5
    }

    /// <summary>
    /// Single-bit roles 1, 2, 4, 16, 32 and 1 &lt;&lt; 30, so roles can be ORed into one int; 8 has
    /// no name. Its numbers are not those of SessionRoles.
    /// </summary>
    public enum SessionRole
    {
        SessionRoleUndefined = 0,
        SessionRoleES = 1,
        SessionRoleHMI = 2,
        SessionRolePLC = 4,
        SessionRoleFrontPanel = 16,
        SessionRoleOPCUA = 32,
        SessionRoleOMSDebugger = 1073741824
    }

    /// <summary>
    /// A run with gaps, not bits, and no OPC UA member; a cast from SessionRole keeps only some
    /// roles: SessionRoleHMI (2) becomes SessionRolesHMI, but SessionRolePLC (4) becomes an unnamed
    /// value.
    /// </summary>
    public enum SessionRoles
    {
        SessionRolesUndefined = 0,
        SessionRolesES = 1,
        SessionRolesHMI = 2,
        SessionRolesPLC = 3,
        SessionRolesFrontPanel = 5,
        SessionRolesOMSDebugger = 6
    }

    /// <summary>
    /// States 0 to 3, with LoggedOut as the default.
    /// </summary>
    public enum SessionStates
    {
        LoggedOut = 0,
        LoggingIn = 1,
        LoggedIn = 2,
        LoggingOut = 3
    }

    /// <summary>
    /// Default and Unformat both equal 0, so each compares equal to the other; formats 1 to 3 are
    /// distinct.
    /// </summary>
    public enum StorageFormat
    {
        Default = 0,
        XML = 1,
        Binary = 2,
        PackedBinary = 3,
        /// <summary>
        /// No format asked for: the store's default.
        /// </summary>
        Unformat = 0
    }

    /// <summary>
    /// WithoutFormatInfo is 1536 = 512 | 1024, so it sets the WithoutVersionCheck bit too. As a
    /// result, (flags &amp; WithoutVersionCheck) != 0 holds for WithoutFormatInfo alone, while
    /// (flags &amp; WithoutFormatInfo) == WithoutFormatInfo tests for WithoutFormatInfo itself.
    /// </summary>
    public enum StorageReadFlags
    {
        Default = 0,
        WithoutStreamedBlobs = 256,
        WithoutVersionCheck = 512,
        WithoutFormatInfo = 1536
    }

    /// <summary>
    /// As in StorageReadFlags, WithoutFormatInfo (1536) includes the WithoutVersionInfo bit 512.
    /// UnsecuredStore is its own bit, 4096, and NoCompression, being 0, leaves any OR unchanged.
    /// </summary>
    public enum StorageWriteFlags
    {
        Default = 0,
        WithoutVariables = 256,
        WithoutVersionInfo = 512,
        WithoutFormatInfo = 1536,
        UnsecuredStore = 4096,
        /// <summary>
        /// No flag set.
        /// </summary>
        NoCompression = 0
    }

    /// <summary>
    /// Two parts share one value: TriggerMask (1) covers the trigger choice, TransmitMask (6)
    /// covers the transmit choice, and 16 is DontCheckCrc. For example, 5 &amp; 1 is 1, which is
    /// IsTrigger, and 5 &amp; 6 is 4, which is OnChangeTransmit. The zero in each part has two
    /// names.
    /// </summary>
    public enum SubsRefMode
    {
        SubsRefMode_NeverTransmit = 0,
        SubsRefMode_NeverTrigger = 0,
        SubsRefMode_TriggerMask = 1,
        SubsRefMode_IsTrigger = 1,
        SubsRefMode_AlwaysTransmit = 2,
        SubsRefMode_OnChangeTransmit = 4,
        SubsRefMode_TransmitMask = 6,
        SubsRefMode_DontCheckCrc = 16
    }

    /// <summary>
    /// SuccessMask (1), CompareMask (6) and ErrorMask (8) each pick out one part, and 16 and 128
    /// are further bits; for example, 131 is IsSuccess | SuccessChanged | IsDataValid. NotExistent
    /// and SuccessNoCompareRequired share 0, so a zero compare part also reads as NotExistent.
    /// </summary>
    public enum SubscriptionAccessResult
    {
        NotExistent = 0,
        SuccessNoCompareRequired = 0,
        IsSuccess = 1,
        SuccessMask = 1,
        SuccessChanged = 2,
        SuccessNotChanged = 4,
        CompareMask = 6,
        ErrorAccessDenied = 8,
        ErrorMask = 8,
        ErrorOutOfMemory = 16,
        IsDataValid = 128
    }

    /// <summary>
    /// IsRegistered (1) and IsObjectValid (128) are separate bits, both set in 129; 0 is
    /// IsNotExistent.
    /// </summary>
    public enum SubscriptionObjectState
    {
        IsNotExistent = 0,
        IsRegistered = 1,
        IsObjectValid = 128
    }

    /// <summary>
    /// Uses the same numbers as SubsRefMode for 0 to 6, so a cast keeps both parts; 16
    /// (DontCheckCrc) has no name here and stays as an unnamed bit.
    /// </summary>
    public enum SubscriptionRefTriggerAndTransmitMode
    {
        NeverTrigger = 0,
        NeverTransmit = 0,
        IsTrigger = 1,
        TriggerMask = 1,
        AlwaysTransmit = 2,
        OnChangeTransmit = 4,
        TransmitMask = 6
    }

    /// <summary>
    /// Single bits from 1 to 64 with 8 unnamed, and two names for 0; for example, StoreInReference
    /// | TriggerOnCreation is 5.
    /// </summary>
    public enum SubscriptionRouteMode
    {
        ModeUndefined = 0,
        NotUsed = 0,
        StoreInReference = 1,
        QueueWithSubscription = 2,
        TriggerOnCreation = 4,
        CyclicTriggerOnlyWithCredit = 16,
        SkipEmptyNotifications = 32,
        TriggerOnCreationOnlyNew = 64
    }

    public enum TextLibraryType
    {
        AlarmTextLib = 0,
        TextListLib = 1
    }

    /// <summary>
    /// Plain choices 0 to 2, not flags, with KeepOrder as the default.
    /// </summary>
    public enum TypeInfoMemberSortMode
    {
        KeepOrder = 0,
        OrderByLID = 1,
        KeepOrderCreateIndex = 2
    }

    /// <summary>
    /// Undefined is -1, not 0, so a default value is StructureTypePlainStructure.
    /// </summary>
    public enum TypeInfoStructureType
    {
        StructureTypePlainStructure = 0,
        StructureTypeSharedDataBlock = 1,
        StructureTypeFunctionBlockInterface = 2,
        StructureTypeUndefined = -1
    }

    /// <summary>
    /// For values 0 to 7, value &amp; 4 is 0 for StructMember kinds and 4 for PlainMember kinds,
    /// and value &amp; 3 picks the base, Bool, Array or MultiDimArray form in the same order in
    /// both; for example, 6 is 4 | 2, which is PlainMemberArray. Values 8 and 9 are the
    /// multi-instance kinds.
    /// </summary>
    public enum VariableTypeSmallType
    {
        VarTypeSmallTypeStructMember = 0,
        VarTypeSmallTypeStructMemberBool = 1,
        VarTypeSmallTypeStructMemberArray = 2,
        VarTypeSmallTypeStructMemberMultiDimArray = 3,
        VarTypeSmallTypePlainMember = 4,
        VarTypeSmallTypePlainMemberBool = 5,
        VarTypeSmallTypePlainMemberArray = 6,
        VarTypeSmallTypePlainMemberMultiDimArray = 7,
        VarTypeSmallTypeMultiInstanceMember = 8,
        VarTypeSmallTypeArrayOfMultiInstance = 9
    }

    /// <summary>
    /// Numbers mix hex and decimal; for example, sdt_Pointer is 20, which is 0x14 and sits between
    /// 0x13 and 0x15, so read them by value.
    /// </summary>
    public enum SoftDataType
    {
        sdt_Void = 0,
        sdt_Bool = 1,
        sdt_Byte = 2,
        sdt_Char = 3,
        sdt_Word = 4,
        sdt_Int = 5,
        sdt_DWord = 6,
        sdt_DInt = 7,
        sdt_Real = 8,
        sdt_Date = 9,
        sdt_Time_Of_Day = 0xa,
        sdt_Time = 0xb,
        sdt_S5Time = 0xc,
        sdt_S5Count = 13,
        sdt_Date_And_Time = 14,
        sdt_Internet_Time = 15,
        sdt_Array = 0x10,
        sdt_Struct = 0x11,
        sdt_Endstruct = 0x12,
        sdt_String = 0x13,
        sdt_Pointer = 20,
        sdt_Multi_FB = 0x15,
        sdt_Any = 0x16,
        sdt_Block_FB = 0x17,
        sdt_Block_FC = 0x18,
        sdt_Block_DB = 0x19,
        sdt_Block_SDB = 0x1a,
        sdt_Multi_SFB = 0x1b,
        sdt_Counter = 0x1c,
        sdt_Timer = 0x1d,
        sdt_IEC_Counter = 30,
        sdt_IEC_Timer = 0x1f,
        sdt_Block_SFB = 0x20,
        sdt_Block_SFC = 0x21,
        sdt_Block_CB = 0x22,
        sdt_Block_SCB = 0x23,
        sdt_Block_OB = 0x24,
        sdt_Block_UDT = 0x25,
        sdt_Offset = 0x26,
        sdt_Block_SDT = 0x27,
        sdt_BBOOL = 40,
        sdt_BLOCK_EXT = 0x29,
        /// <summary>
        /// Each sdt_not_used_N name equals N; for example, 0x2a is 42.
        /// </summary>
        sdt_not_used_42 = 0x2a,
        sdt_MULTI_DB = 0x2b,
        sdt_MULTI_OB = 0x2c,
        sdt_BLOCK_UDT = 0x2d,
        sdt_BLOCK_FBT = 0x2e,
        sdt_not_used_47 = 0x2f,
        sdt_LReal = 0x30,
        sdt_ULInt = 0x31,
        sdt_LInt = 50,
        sdt_LWord = 0x33,
        sdt_USInt = 0x34,
        sdt_UInt = 0x35,
        sdt_UDInt = 0x36,
        sdt_SInt = 0x37,
        sdt_Bcd8 = 0x38,
        sdt_Bcd16 = 0x39,
        sdt_Bcd32 = 0x3a,
        sdt_Bcd64 = 0x3b,
        sdt_ARef = 60,
        sdt_WChar = 0x3d,
        sdt_WString = 0x3e,
        sdt_Variant = 0x3f,
        sdt_LTime = 0x40,
        sdt_LTOD = 0x41,
        sdt_LDT = 0x42,
        sdt_DTL = 0x43,
        sdt_IEC_LTimer = 0x44,
        sdt_SCounter = 0x45,
        sdt_DCounter = 70,
        sdt_LCounter = 0x47,
        sdt_UCounter = 0x48,
        sdt_USCounter = 0x49,
        sdt_UDCounter = 0x4a,
        sdt_ULCounter = 0x4b,
        sdt_not_used_76 = 0x4c,
        sdt_not_used_77 = 0x4d,
        sdt_not_used_78 = 0x4e,
        sdt_not_used_79 = 0x4f,
        sdt_not_used_80 = 80,
        sdt_not_used_81 = 0x51,
        sdt_not_used_82 = 0x52,
        sdt_not_used_83 = 0x53,
        sdt_not_used_84 = 0x54,
        sdt_not_used_85 = 0x55,
        sdt_not_used_86 = 0x56,
        sdt_not_used_87 = 0x57,
        sdt_not_used_88 = 0x58,
        sdt_not_used_89 = 0x59,
        sdt_not_used_90 = 90,
        sdt_not_used_91 = 0x5b,
        sdt_not_used_92 = 0x5c,
        sdt_not_used_93 = 0x5d,
        sdt_not_used_94 = 0x5e,
        sdt_not_used_95 = 0x5f,
        sdt_REMOTE = 0x60,
        sdt_Error_Struct = 0x61,
        sdt_NREF = 0x62,
        sdt_VREF = 0x63,
        sdt_FBTREF = 100,
        sdt_CREF = 0x65,
        sdt_VAREF = 0x66,
        sdt_ArrayDBHeader = 0x67,
        sdt_GeneralDBHeader = 0x68,
        sdt_DBHeader = 0x69,
        /// <summary>
        /// Up to 0x76, many codes carry both a type name and an sdt_not_used_N name on one value;
        /// for example, sdt_Bounds and sdt_not_used_106 are both 0x6a, so Enum.Parse takes either
        /// name and ToString may give either.
        /// </summary>
        sdt_not_used_106 = 0x6a,
        sdt_Bounds = 0x6a,
        sdt_ArrayBounds = 0x6b,
        sdt_not_used_107 = 0x6b,
        sdt_not_used_108 = 0x6c,
        sdt_not_used_109 = 0x6d,
        sdt_not_used_110 = 0x6e,
        sdt_not_used_111 = 0x6f,
        sdt_not_used_112 = 0x70,
        sdt_RefToOne = 0x71,
        sdt_not_used_113 = 0x71,
        sdt_not_used_114 = 0x72,
        sdt_RefToTwo = 0x72,
        sdt_RefToThree = 0x73,
        sdt_not_used_115 = 0x73,
        sdt_RefToOneArray = 0x74,
        sdt_not_used_116 = 0x74,
        sdt_not_used_117 = 0x75,
        sdt_RefToTwoArray = 0x75,
        sdt_not_used_118 = 0x76,
        sdt_RefToThreeArray = 0x76,
        sdt_not_used_119 = 0x77,
        sdt_not_used_120 = 120,
        sdt_not_used_121 = 0x79,
        sdt_not_used_122 = 0x7a,
        sdt_not_used_123 = 0x7b,
        sdt_not_used_124 = 0x7c,
        sdt_not_used_125 = 0x7d,
        sdt_not_used_126 = 0x7e,
        sdt_not_used_127 = 0x7f,
        sdt_AOM_IDENT = 0x80,
        sdt_EVENT_ANY = 0x81,
        sdt_EVENT_ATT = 130,
        sdt_FOLDER = 0x83,
        sdt_AOM_AID = 0x84,
        sdt_AOM_LINK = 0x85,
        sdt_EVENT_HWINT = 0x86,
        sdt_not_used_135 = 0x87,
        sdt_TYPE = 0x88,
        /// <summary>
        /// 0x89 carries two names, sdt_not_used_137 and sdt_F48INT.
        /// </summary>
        sdt_not_used_137 = 0x89,
        sdt_F48INT = 0x89,
        sdt_not_used_138 = 0x8a,
        sdt_not_used_139 = 0x8b,
        sdt_not_used_140 = 140,
        sdt_not_used_141 = 0x8d,
        sdt_not_used_142 = 0x8e,
        sdt_not_used_143 = 0x8f,
        sdt_HW_ANY = 0x90,
        sdt_HW_IOSYSTEM = 0x91,
        sdt_HW_DPMASTER = 0x92,
        sdt_HW_DEVICE = 0x93,
        sdt_HW_DPSLAVE = 0x94,
        sdt_HW_IO = 0x95,
        sdt_HW_MODULE = 150,
        sdt_HW_SUBMODULE = 0x97,
        sdt_HW_HSC = 0x98,
        sdt_HW_PWM = 0x99,
        sdt_HW_PTO = 0x9a,
        sdt_HW_INTERFACE = 0x9b,
        sdt_not_used_156 = 0x9c,
        sdt_not_used_157 = 0x9d,
        sdt_not_used_158 = 0x9e,
        sdt_not_used_159 = 0x9f,
        sdt_OB_ANY = 160,
        sdt_OB_DELAY = 0xa1,
        sdt_OB_TOD = 0xa2,
        sdt_OB_CYCLIC = 0xa3,
        sdt_OB_ATT = 0xa4,
        sdt_not_used_165 = 0xa5,
        sdt_not_used_166 = 0xa6,
        sdt_not_used_167 = 0xa7,
        sdt_CONN_ANY = 0xa8,
        sdt_CONN_PRG = 0xa9,
        sdt_CONN_OUC = 170,
        sdt_not_used_171 = 0xab,
        sdt_HW_NR = 0xac,
        sdt_PORT = 0xad,
        sdt_RTM = 0xae,
        sdt_not_used_175 = 0xaf,
        sdt_C_ALARM = 0xb0,
        sdt_C_ALARM_S = 0xb1,
        sdt_C_ALARM_8 = 0xb2,
        sdt_C_ALARM_8P = 0xb3,
        sdt_C_ALARM_T = 180,
        sdt_C_AR_SEND = 0xb5,
        sdt_C_NOTIFY = 0xb6,
        sdt_C_NOTIFY_8P = 0xb7,
        sdt_not_used_184 = 0xb8,
        sdt_not_used_185 = 0xb9,
        sdt_not_used_186 = 0xba,
        sdt_not_used_187 = 0xbb,
        sdt_not_used_188 = 0xbc,
        sdt_not_used_189 = 0xbd,
        sdt_not_used_190 = 190,
        sdt_not_used_191 = 0xbf,
        sdt_OB_PCYCLE = 0xc0,
        sdt_OB_HWINT = 0xc1,
        sdt_OB_COMM = 0xc2,
        sdt_OB_DIAG = 0xc3,
        sdt_OB_TIMEERROR = 0xc4,
        sdt_OB_STARTUP = 0xc5,
        sdt_not_used_198 = 0xc6,
        sdt_not_used_199 = 0xc7,
        sdt_OPC_UA_LocalizedTextEncodingMask = 200,
        sdt_OPC_UA_ByteStringActualLength = 0xc9,
        sdt_OPC_UA_Enumeration = 0xca,
        sdt_OPC_UA_EUInformationUnitId = 0xcb,
        sdt_OPC_UA_UnionSwitchField = 0xcc,
        sdt_OPC_UA_StructureFieldsMask = 0xcd,
        sdt_OPC_UA_OptionSet = 0xce,
        sdt_not_used_207 = 0xcf,
        sdt_not_used_208 = 0xd0,
        sdt_not_used_209 = 0xd1,
        sdt_not_used_210 = 210,
        sdt_not_used_211 = 0xd3,
        sdt_not_used_212 = 0xd4,
        sdt_not_used_213 = 0xd5,
        sdt_not_used_214 = 0xd6,
        sdt_not_used_215 = 0xd7,
        /// <summary>
        /// From 0xd8 to 0xf7, every code is named twice, in either order: once as a TP, TON, TOF,
        /// TONR, CTU, CTD, CDT or CTUD name and once as sdt_not_used_N.
        /// </summary>
        sdt_not_used_216 = 0xd8,
        sdt_TP_TIME = 0xd8,
        sdt_not_used_217 = 0xd9,
        sdt_TP_LTIME = 0xd9,
        sdt_TON_TIME = 0xda,
        sdt_not_used_218 = 0xda,
        sdt_TON_LTIME = 0xdb,
        sdt_not_used_219 = 0xdb,
        sdt_TOF_TIME = 220,
        sdt_not_used_220 = 0xdc,
        sdt_not_used_221 = 0xdd,
        sdt_TOF_LTIME = 0xdd,
        sdt_not_used_222 = 0xde,
        sdt_TONR_TIME = 0xde,
        sdt_TONR_LTIME = 0xdf,
        sdt_not_used_223 = 0xdf,
        sdt_CTU_SINT = 0xe0,
        sdt_not_used_224 = 0xe0,
        sdt_CTU_INT = 0xe1,
        sdt_not_used_225 = 0xe1,
        sdt_not_used_226 = 0xe2,
        sdt_CTU_DINT = 0xe2,
        sdt_CTU_LINT = 0xe3,
        sdt_not_used_227 = 0xe3,
        sdt_not_used_228 = 0xe4,
        sdt_CTU_USINT = 0xe4,
        sdt_not_used_229 = 0xe5,
        sdt_CTU_UINT = 0xe5,
        sdt_CTU_UDINT = 230,
        sdt_not_used_230 = 230,
        sdt_not_used_231 = 0xe7,
        sdt_CTU_ULINT = 0xe7,
        sdt_not_used_232 = 0xe8,
        sdt_CTD_SINT = 0xe8,
        sdt_CDT_INT = 0xe9,
        sdt_not_used_233 = 0xe9,
        sdt_CDT_DINT = 0xea,
        sdt_not_used_234 = 0xea,
        sdt_CDT_LINT = 0xeb,
        sdt_not_used_235 = 0xeb,
        sdt_not_used_236 = 0xec,
        sdt_CDT_USINT = 0xec,
        sdt_CDT_UINT = 0xed,
        sdt_not_used_237 = 0xed,
        sdt_not_used_238 = 0xee,
        sdt_CDT_UDINT = 0xee,
        sdt_not_used_239 = 0xef,
        sdt_CDT_ULINT = 0xef,
        sdt_CTUD_SINT = 240,
        sdt_not_used_240 = 240,
        sdt_not_used_241 = 0xf1,
        sdt_CTUD_INT = 0xf1,
        sdt_CTUD_DINT = 0xf2,
        sdt_not_used_242 = 0xf2,
        sdt_not_used_243 = 0xf3,
        sdt_CTUD_LINT = 0xf3,
        sdt_not_used_244 = 0xf4,
        sdt_CTUD_USINT = 0xf4,
        sdt_CTUD_UINT = 0xf5,
        sdt_not_used_245 = 0xf5,
        sdt_CTUD_UDINT = 0xf6,
        sdt_not_used_246 = 0xf6,
        sdt_CTUD_ULINT = 0xf7,
        sdt_not_used_247 = 0xf7,
        sdt_not_used_248 = 0xf8,
        sdt_not_used_249 = 0xf9,
        sdt_not_used_250 = 250,
        sdt_not_used_251 = 0xfb,
        sdt_not_used_252 = 0xfc,
        sdt_Para = 0xfd,
        sdt_Label = 0xfe,
        sdt_Undef = 0xff,
        /// <summary>
        /// sdt_NotChosen (0x100) is the one value past a byte's range of 0 to 0xff.
        /// </summary>
        sdt_NotChosen = 0x100
    }
}
