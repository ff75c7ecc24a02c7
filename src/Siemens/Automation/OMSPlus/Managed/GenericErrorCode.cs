namespace Siemens.Automation.OMSPlus.Managed;

/// <summary>
/// Codes are non-negative, unlike ErrorCode, where errors are negative; Ok = 0 in both.
/// </summary>
public enum GenericErrorCode : int
{
	Ok = 0,
	General = 1,
	ApplicationError = 2,
	AccessDenied = 3,
	CantActivate = 4,
	CardinalityOverflow = 5,
	CardinalityUnderflow = 6,
	ClassNotAllowed = 7,
	InvalidAttributeIdentifier = 8,
	InvalidDatatype = 9,
	InvalidObjectIdentifier = 10, // 0x0000000A
	InvalidPlacement = 11, // 0x0000000B
	InvalidQualifier = 12, // 0x0000000C
	InvalidRange = 13, // 0x0000000D
	InvalidSession = 14, // 0x0000000E
	NotLinked = 15, // 0x0000000F
	ServiceTimeout = 16, // 0x00000010
	Disconnected = 17, // 0x00000011
	FailedToDisconnect = 18, // 0x00000012
	InvalidAddress = 19, // 0x00000013
	ServiceNotAllowed = 20, // 0x00000014
	ServiceNotConnected = 21, // 0x00000015
	NotOwner = 22, // 0x00000016
	TooManyRequests = 23, // 0x00000017
	TooManySessions = 24, // 0x00000018
	SessionDelegitimated = 25, // 0x00000019
	UnknownService = 26, // 0x0000001A
	InvalidStorageFormat = 27, // 0x0000001B
	InvalidComFormat = 28, // 0x0000001C
	NotChangableInRun = 29, // 0x0000001D
	WrongNrOfArgumentsOfInvoke = 30, // 0x0000001E
	WrongArgumentFormatOfInvoke = 31, // 0x0000001F
	InvokeFailed = 32, // 0x00000020
	ObjectCannotBeStoredTwoTimesInParallel = 33, // 0x00000021
	ObjectIsLocked = 34, // 0x00000022
	StoreInactive = 35, // 0x00000023
	HierarchyOverflow = 36, // 0x00000024
	ObjectOrAttributeAlreadyExist = 37, // 0x00000025
	NotEnoughMemoryAvailable = 38, // 0x00000026
	NoMemoryOnStorage = 39, // 0x00000027
	NoStorageDetected = 40, // 0x00000028
	InvalidTimestampInTypesafeBlob = 41, // 0x00000029
	InvalidFileName = 42, // 0x0000002A
	InvalidArgumentValue = 43, // 0x0000002B
	StoreDirectoryAlreadyUsed = 44, // 0x0000002C
	GeneralStoreError = 45, // 0x0000002D
	/// <summary>
	/// This shares 46 with ReferencedObjectDeleted, so ToString returns one name for both and a
	/// switch cannot list both.
	/// </summary>
	InvalidObjectReference = 46, // 0x0000002E
	ReferencedObjectDeleted = 46, // 0x0000002E
	GeneralCreate = 47, // 0x0000002F
	GeneralAddObject = 48, // 0x00000030
	GeneralDeleteObject = 49, // 0x00000031
	GeneralGetVariable = 50, // 0x00000032
	GeneralSetVariable = 51, // 0x00000033
	GeneralGetVariableSubrange = 52, // 0x00000034
	GeneralSetVariableSubrange = 53, // 0x00000035
	GeneralGetMultiVariables = 54, // 0x00000036
	GeneralSetMultiVariables = 55, // 0x00000037
	GeneralAddLink = 56, // 0x00000038
	GeneralRemoveLink = 57, // 0x00000039
	InvalidID = 58, // 0x0000003A
	GeneralComError = 59, // 0x0000003B
	NotChangableInErrorState = 60, // 0x0000003C
	MultiESNotSupported = 61, // 0x0000003D
	ServiceAborted = 62, // 0x0000003E
	SourceFileNotExisting = 63, // 0x0000003F
	InvalidVersion = 64, // 0x00000040
	CommFormatDiffersFromStoreFormat = 65, // 0x00000041
	GeneralTransaction = 66, // 0x00000042
	Distribution = 67, // 0x00000043
	GeneralPathNotFound = 68, // 0x00000044
	GeneralEndOfFile = 69, // 0x00000045
	GeneralFSWriteProtected = 70, // 0x00000046
	GeneralFSDiskFull = 71, // 0x00000047
	GeneralFSInvalidPathName = 72, // 0x00000048
	WSTRING_not_supported = 73, // 0x00000049
	TransactionAborted = 74, // 0x0000004A
	StoreForceStore = 75, // 0x0000004B
	GeneralIntegrity = 76, // 0x0000004C
	MultiESConflict = 77, // 0x0000004D
	TemporarilyOutOfResources = 78, // 0x0000004E
	MultiESLimitExceeded = 79, // 0x0000004F
	MultiESIncompatibleOtherESVersion = 80, // 0x00000050
	ConcurrentTransactionRunning = 81, // 0x00000051
	SslError = 82, // 0x00000052
	RHPlcProxyTreeUnknown = 83, // 0x00000053
	RHPlcProxyTreeNonRedundant = 84, // 0x00000054
	ServiceNotAvailable = 85, // 0x00000055
	TLSError = 86, // 0x00000056
	/// <summary>
	/// Upper bound marker. Codes 87 to 126 have no member.
	/// </summary>
	GenericErr_MAX_NUMBER = 127 // 0x0000007F
}
