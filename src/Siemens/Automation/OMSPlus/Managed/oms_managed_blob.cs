/*
 * Managed blob value built on StructValue. Each instance keeps its native blob wrapper in
 * m_blob_ptr and also stores it in the base's m_struct_ptr, so base-class operations act on the
 * same native object. SetData hands the array and its length to native code. GetData copies the
 * native buffer into a new managed array and then has the native side release that buffer.
 * SetValue and GetValue take an address list of uint values with its length. BlobLID exposes seven
 * constant identifiers.
 */
using System;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    public class Blob : StructValue
    {
        private const string SourceFile = "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_blob.cs";

        /// <summary>
        /// m_struct_ptr is assigned after the base constructor so that both fields refer to the
        /// same new native blob.
        /// </summary>
        public Blob()
            : base((OMSpWrapper.StructValue)null)
        {
            m_blob_ptr = new OMSpWrapper.Blob();
            m_struct_ptr = m_blob_ptr;
        }

        /// <summary>
        /// Adopts the given wrapper without copying it; this object then disposes it.
        /// </summary>
        internal Blob(OMSpWrapper.Blob blob)
            : base((OMSpWrapper.StructValue)null)
        {
            m_blob_ptr = blob;
            m_struct_ptr = m_blob_ptr;
        }

        internal Blob(IntPtr valuePointer)
            : base((OMSpWrapper.StructValue)null)
        {
            m_blob_ptr = new OMSpWrapper.Blob(valuePointer);
            m_struct_ptr = m_blob_ptr;
        }

        /// <summary>
        /// Once m_blob_ptr is null, any further call returns at once. With disposing true the
        /// native blob wrapper is disposed and the field cleared before base disposal runs; with
        /// false only base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_blob_ptr == null)
                return;

            if (disposing)
            {
                m_blob_ptr.Dispose(true);
                m_blob_ptr = null;
            }

            base.Dispose(disposing);
        }

        ~Blob()
        {
            Dispose(true);
        }

        /// <summary>
        /// Accepts only a StructValue that is a Blob or a subclass of it; anything else gets an
        /// InvalidArgumentValue error. The cast variable is typed Blob, so the final call binds to
        /// the Blob overload.
        /// </summary>
        public Error SetObject(StructValue structValue)
        {
            if (structValue == null || structValue.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 55);

            Blob blob = null;
            if (typeof(Managed.Blob).IsAssignableFrom(structValue.GetType()))
                blob = (Blob)structValue;

            if (blob == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 62);

            return SetObject(blob);
        }

        /// <summary>
        /// Rejects a null or detached argument before native code runs; otherwise the native result
        /// is wrapped in Error.
        /// </summary>
        public Error SetObject(Blob blobValue)
        {
            if (blobValue == null || blobValue.UnmanagedBlob == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 70);

            return new Error(UnmanagedBlob.SetObject(blobValue.UnmanagedBlob));
        }

        public Error AllocateData(uint size, bool copyOldData)
        {
            return new Error(UnmanagedBlob.AllocateData(size, copyOldData));
        }

        /// <summary>
        /// A null array yields an error without touching native code. The length passed is the
        /// array's full length as uint.
        /// </summary>
        unsafe public Error SetData(byte[] data)
        {
            if (data == null)
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, SourceFile, 84);

            return new Error(m_blob_ptr.SetData(data, (uint)data.Length));
        }

        /// <summary>
        /// data is always replaced, with an empty array when length is 0, and the buffer is
        /// released before the native error code is returned. Each byte is copied from the native
        /// buffer, so the result does not depend on native memory after the release.
        /// </summary>
        public unsafe Error GetData(ref byte[] data)
        {
            byte* tmpData = null;
            uint length = 0;
            long error = m_blob_ptr.GetData(&tmpData, ref length);
            data = new byte[length];
            for (int i = 0; i < length; ++i)
                data[i] = tmpData[i];

            m_blob_ptr.ReleaseGetData(tmpData);

            return new Error(error);
        }

        /// <summary>
        /// addressList and value must be non-null, since their members are read unchecked. A null
        /// obj is passed to native code as null.
        /// </summary>
        public Error SetValue(uint[] addressList, Value value, Object obj)
        {
            long error = 0;

            if (obj == null)
                error = m_blob_ptr.SetValue(addressList, (uint)addressList.Length, value.UnmanagedObject, null);
            else
                error = m_blob_ptr.SetValue(addressList, (uint)addressList.Length, value.UnmanagedObject, obj.UnmanagedObject);

            return new Error(error);
        }

        /// <summary>
        /// On success the native Value is adopted by a new managed Value. On failure it is disposed
        /// and value keeps what the caller passed.
        /// </summary>
        public Error GetValue(uint[] addressList, ref Value value)
        {

            OMSpWrapper.Value valueobj = new OMSpWrapper.Value();
            long errCode = m_blob_ptr.GetValue1(addressList, (uint)addressList.Length, valueobj);
            Error omsError = new Error(errCode);
            if (omsError.Succeeded)
                value = new Value(valueobj);
            else
                valueobj.Dispose();

            return omsError;
        }

        /// <summary>
        /// The same wrapper that was also stored in the base's m_struct_ptr. Setting it here does
        /// not update that base field.
        /// </summary>
        internal OMSpWrapper.Blob UnmanagedBlob
        {
            get
            {
                return m_blob_ptr;
            }
            set
            {
                m_blob_ptr = value;
            }
        }

        #region Private Variables

        OMSpWrapper.Blob m_blob_ptr;
        #endregion
    }

    /// <summary>
    /// Holds no state, so a default instance serves; each property returns one of seven fixed uint
    /// constants.
    /// </summary>
    public struct BlobLID
    {
        private const uint cLID_BLOB_RID = unchecked(0xFFFFFFFE);
        private const uint cLID_BLOB_DATA = unchecked(0xFFFFFFFD);
        private const uint cLID_BLOB_STRUCT = unchecked(0xFFFFFFFC);
        private const uint cLID_BLOB_STRUCT_MOD_TIME = unchecked(0xFFFFFFFB);
        private const uint cLID_BLOB_FLAGS = unchecked(0xFFFFFFFA);
        private const uint cLID_BLOB_LENGTH = unchecked(0xFFFFFFF9);
        private const uint cLID_BLOB_ERROR = unchecked(0xFFFFFFF8);

        public uint LID_BLOB_RID
        {
            get { return cLID_BLOB_RID; }
        }

        public uint LID_BLOB_DATA
        {
            get { return cLID_BLOB_DATA; }
        }

        public uint LID_BLOB_STRUCT
        {
            get { return cLID_BLOB_STRUCT; }
        }

        public uint LID_BLOB_STRUCT_MOD_TIME
        {
            get { return cLID_BLOB_STRUCT_MOD_TIME; }
        }

        public uint LID_BLOB_FLAGS
        {
            get { return cLID_BLOB_FLAGS; }
        }

        public uint LID_BLOB_LENGTH
        {
            get { return cLID_BLOB_LENGTH; }
        }

        public uint LID_BLOB_ERROR
        {
            get { return cLID_BLOB_ERROR; }
        }
    }
}
