using System;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    #region class Storage
    /// <summary>
    /// <c>Storage</c> is a helper class for storing and loading objects from the flash file system.
    /// The storage class is used in destinguishing flash card types, and enables to store a complete O@MS+ object tree
    /// or individual values.
    /// </summary>
    public class Storage
    {
        #region public member functions
        /// <summary>
        /// Constructor.
        /// </summary>
        public Storage()
        {
        }
        /// <summary>
        /// <c>WriteStore</c> writes the given object into the given store. All child objects that are owned by the given obj.<br/>
        /// will be stored.<br/>
        /// If no meta data is found for an object, the object will be ignored.<br/>
        /// Association data objects will be stored as own "files" prepended with an 'a' and as long as possible an index <br/>
        /// value is appended.<br/>
        /// Format and flags are available to specify storage options. Some can be combined.<br/>
        /// See the flags for details.<br/>
        /// Each store can only be written once at the same time.<br/>
        /// </summary>
        /// <param name="driveName">The name of the store, typically the Windows drive name.</param>
        /// <param name="obj">The object which should be stored, needs to have an IntPtr to an
        /// OMSStoreItem structure in the first 4 bytes of its payload.</param>
        /// <param name="format">The desired output format.</param>
        /// <param name="flags">Options for storing the data.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error WriteStore(String driveName, Object obj, StorageFormat format, StorageWriteFlags flags)
        {
            // Null arguments are rejected before any native call, with an invalid-argument error.
            if ((obj == null) || (driveName == null))
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            // StringToUTF8 ends with one extra byte, which is left out of the length passed to
            // native code.
            byte[] utf8 = Value.StringToUTF8(driveName);
            return new Error(OMSpWrapper.Storage.WriteStore(utf8, (UInt32)(utf8.Length - 1), obj.UnmanagedObject, (UInt16)format, (UInt16)flags));
        }
        /// <summary>
        /// <c>ReadStore</c> reads all values and associations from the given store for the
        /// passed object and restores the corresponding sub-objects. Sub-objects that do<br/>
        /// not exist anymore will be destroyed first. The store files are created the<br/>
        /// namespace of the object to store that is the object has to be a descendand<br/>
        /// of root and the root itself is excluded from saving.<br/>
        /// Each store can only be read once at the same time.<br/>
        /// </summary>
        /// <param name="driveName">The name of the store, typically a Windows drive name.</param>
        /// <param name="obj">The object the the sub-objects of which should be restored.</param>
        /// <param name="flags">Options for reading the data.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error ReadStore(String driveName, Object obj, StorageReadFlags flags)
        {
            if ((obj == null) || (driveName == null))
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            byte[] utf8 = Value.StringToUTF8(driveName);
            return new Error(OMSpWrapper.Storage.ReadStore(utf8, (UInt32)(utf8.Length - 1), obj.UnmanagedObject, (UInt16)flags));
        }
        /// <summary>
        /// <c>ReadStoreVersion</c> reads the OMS+ version of the store for the passed object.
        /// </summary>
        /// <param name="driveName">The name of the store.</param>
        /// <param name="obj">The object to read the version of.</param>
        /// <param name="version">The version read from the store.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error ReadStoreVersion(String driveName, Object obj, OMSVersion version)
        {
            if ((obj == null) || (driveName == null) || (version == null))
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            // The wrapper version must have its strings released and be disposed on both success
            // and failure, as is done below.
            OMSpWrapper.OMSVersion wVersion = new OMSpWrapper.OMSVersion();

            byte[] utf8 = Value.StringToUTF8(driveName);
            long err = OMSpWrapper.Storage.ReadStoreVersion(utf8, (UInt32)(utf8.Length - 1), obj.UnmanagedObject, wVersion);
            Error retError = new Error(err);
            if (retError.Succeeded)
            {
                // The caller's version object is filled only when the read succeeded; otherwise it
                // is left unchanged.
                version.CopyIn(wVersion);
            }
            wVersion.ReleaseStrings();
            wVersion.Dispose();
            return retError;
        }
        /// <summary>
        /// <c>WriteCommandFile</c> writes the given card type to a commandfile on the given drive.
        /// </summary>
        /// <param name="driveName">The name of the drive.</param>
        /// <param name="cardType">The card type number.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error WriteCommandFile(String driveName, Int32 cardType)
        {
            if (driveName == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }

            byte[] utf8 = Value.StringToUTF8(driveName);
            return new Error(OMSpWrapper.Storage.WriteCommandFile(utf8, (UInt32)(utf8.Length - 1), cardType));
        }
        /// <summary>
        /// <c>ReadCommandFile</c> reads the stored card type from the given drive.
        /// </summary>
        /// <param name="driveName">The name of the drive.</param>
        /// <param name="cardType">The card type number.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error ReadCommandFile(String driveName, ref Int32 cardType)
        {
            if (driveName == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            byte[] utf8 = Value.StringToUTF8(driveName);
            return new Error(OMSpWrapper.Storage.ReadCommandFile(utf8, (UInt32)(utf8.Length - 1), ref cardType));
        }
        /// <summary>
        /// <c>DeleteStore</c> deletes all files within (only) the root of the given store.<br/>
        /// Subdirectories have to be removed separately.<br/>
        /// </summary>
        /// <param name="driveName">The name of the store.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error DeleteStore(String driveName)
        {
            if (driveName == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            byte[] utf8 = Value.StringToUTF8(driveName);
            return new Error(OMSpWrapper.Storage.DeleteStore(utf8, (UInt32)(utf8.Length - 1)));
        }
        /// <summary>
        /// <c>GetCardTypePath</c> gets the path name of the store of the given card type.
        /// </summary>
        /// <param name="pathName">The returned path name.</param>
        /// <param name="driveName">The drive name.</param>
        /// <param name="cardType">The card type number.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public unsafe Error GetCardTypePath(ref String pathName, String driveName, int cardType)
        {
            // The native call allocates the path string; n and i receive its pointer and byte
            // length.
            byte* n = null;
            UInt32 i = 0;

            // driveName is not checked for null here, unlike the other methods of this class.
            byte[] utf8 = Value.StringToUTF8(driveName);
            long err = OMSpWrapper.Storage.GetCardTypePath(&n, ref i, utf8, (UInt32)(utf8.Length - 1), cardType);
            Error retError = new Error(err);
            if (retError.Succeeded)
            {
                pathName = Value.UTF8ToString(n, i);
                // The native string is released only after it has been copied into a managed
                // string, and only on success.
                OMSpWrapper.Storage.ReleaseString(n);
            }
            return retError;
        }
        /// <summary>
        /// <c>ReadFileVersion</c> reads the OMS+ version of the store located in the given fileName.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="version">The version read from the file.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error ReadFileVersion(String fileName, OMSVersion version)
        {
            // fileName and version are not checked for null before use.
            OMSpWrapper.OMSVersion wVersion = new OMSpWrapper.OMSVersion();
            byte[] utf8 = Value.StringToUTF8(fileName);
            long err = OMSpWrapper.Storage.ReadFileVersion(utf8, (UInt32)(utf8.Length - 1), wVersion);
            Error retError = new Error(err);
            if (retError.Succeeded)
            {
                version.CopyIn(wVersion);
            }
            wVersion.ReleaseStrings();
            wVersion.Dispose();
            return retError;
        }
        /// <summary>
        /// <c>LoadValue</c> reads the file and inits a new value in the passed _Value instance.
        /// </summary>
        /// <param name="fileName">The file containing the value.</param>
        /// <param name="value">The _Value instance to write into.</param>
        /// <param name="format">The format used to write the value.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error LoadValue(String fileName, ref Value value, int format)
        {
            if (fileName == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            OMSpWrapper.Value unmanagedValue = new OMSpWrapper.Value();
            byte[] utf8 = Value.StringToUTF8(fileName);
            long err = OMSpWrapper.Storage.LoadValue(utf8, (UInt32)(utf8.Length - 1), unmanagedValue, format);
            Error retError = new Error(err);
            // On success the caller's old Value is disposed and replaced by a new one wrapping the
            // loaded native value.
            if (retError.Succeeded)
            {
                if (value != null)
                {
                    value.Dispose();
                }
                value = new Value(unmanagedValue);
            }
            else
            {
                // On failure the caller's Value stays untouched and only the temporary native
                // value is released.
                unmanagedValue.Dispose();
            }
            return retError;
        }
        /// <summary>
        /// <c>SaveValueToBlob</c> writes the given value into the given blob.
        /// </summary>
        /// <param name="blob">The blob to write into.</param>
        /// <param name="value">The value to write.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error SaveValueToBlob(Blob blob, Value value)
        {
            if ((blob == null) || (value == null))
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            return new Error(OMSpWrapper.Storage.SaveValueToBlob(blob.UnmanagedBlob, value.UnmanagedObject));
        }
        /// <summary>
        /// <c>LoadValueFromBlob</c> reads an blob and inits a new value in the passed _Value instance.
        /// </summary>
        /// <param name="blob">The blob containing the value.</param>
        /// <param name="value">The _Value instance to write into.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error LoadValueFromBlob(Blob blob, ref Value value)
        {
            if (blob == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            // Same ownership rules as LoadValue: the new native value passes to the caller only on
            // success.
            var unmanagedValue = new OMSpWrapper.Value();
            long err = OMSpWrapper.Storage.LoadValueFromBlob(blob.UnmanagedBlob, unmanagedValue);
            Error retError = new Error(err);
            if (retError.Succeeded)
            {
                if (value != null)
                {
                    value.Dispose();
                }
                value = new Value(unmanagedValue);
            }
            else
            {
                unmanagedValue.Dispose();
            }
            return retError;
        }
        /// <summary>
        /// <c>SaveValue</c> writes the given value as a file into the root directory of the store.<br/>
        /// The value will gets version informations, if the value is of basic type<br/>
        /// (OMS_ITEM_TYPE_B_OH..OMS_ITEM_TYPE_B_OCTETSTRING).<br/>
        /// </summary>
        /// <param name="fileName">The name of the file. The file extension is not automatically appended.</param>
        /// <param name="aid">The AID of the corresponding item of the given value.</param>
        /// <param name="value">The value to write.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="flags">Control flags</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error SaveValue(String fileName, Aid aid, Value value, StorageFormat format, StorageWriteFlags flags)
        {
            if ((fileName == null) || (value == null))
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            byte[] utf8 = Value.StringToUTF8(fileName);
            // aid is a value type, so only fileName and value are checked for null.
            return new Error(OMSpWrapper.Storage.SaveValue(utf8, (UInt32)(utf8.Length - 1), aid.AID, value.UnmanagedObject, (UInt16)format, (UInt16)flags));
        }
        /// <summary>
        /// <c>SaveFromValue</c> writes a Value as a file to the store root directory in binary format with default flags.
        /// </summary>
        /// <param name="fileName">The name of the file. The file extension is not automatically appended.</param>
        /// <param name="value">The value to write.</param>
        /// <returns><c>OMS_OK</c> the operation is successful. Any other returned value indicates failure.</returns>
        public Error SaveFromValue(String fileName, Value value)
        {
            // Aid 0 is used when no item is given, with binary format and default flags.
            return SaveValue(fileName, new Aid(0), value, StorageFormat.Binary, StorageWriteFlags.Default);
        }
        #endregion
    }
    #endregion
}
