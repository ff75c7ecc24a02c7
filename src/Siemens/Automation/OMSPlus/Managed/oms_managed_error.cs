/*
 * Error wraps a 64-bit result code. Succeeded, Failed, IsResponseExtension and IsServerError test
 * single bits directly, and the other fields are extracted by wrapper functions. OmsSetOmsError
 * builds new codes from an error code, a generic code, and the caller's file and line. ErrorHelper
 * turns the caller's bare file name into the file number stored in such a code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;

namespace Siemens.Automation.OMSPlus.Managed
{
	internal class ErrorHelper
	{
		/// <summary>
		/// Filled once by the static constructor and only read afterwards; string keys use the
		/// default ordinal comparison, so lookups are case-sensitive.
		/// </summary>
		private static Dictionary<string, int> m_dictFiles;

		static ErrorHelper()
		{
			m_dictFiles = new Dictionary<string, int>();
			  m_dictFiles.Add("oms_managed_aid.cs", 6277);
			  m_dictFiles.Add("oms_managed_association_end.cs", 6278);
			  m_dictFiles.Add("oms_managed_bitset.cs", 6279);
			  m_dictFiles.Add("oms_managed_blob.cs", 6280);
			  m_dictFiles.Add("oms_managed_class.cs", 6281);
			  m_dictFiles.Add("oms_managed_client_session.cs", 6282);
			  m_dictFiles.Add("oms_managed_client_sessions.cs", 6283);
			  m_dictFiles.Add("oms_managed_composition.cs", 6284);
			  m_dictFiles.Add("oms_managed_error.cs", 6285);
			  m_dictFiles.Add("oms_managed_error_extension.cs", 6286);
			  m_dictFiles.Add("oms_managed_int8.cs", 6287);
			  m_dictFiles.Add("oms_managed_iterator.cs", 6288);
			  m_dictFiles.Add("oms_managed_locking_strategy.cs", 6289);
			  m_dictFiles.Add("oms_managed_object.cs", 6290);
			  m_dictFiles.Add("oms_managed_ocb.cs", 6291);
			  m_dictFiles.Add("oms_managed_proxy_root.cs", 6292);
			  m_dictFiles.Add("oms_managed_rfa.cs", 6293);
			  m_dictFiles.Add("oms_managed_rid.cs", 6294);
			  m_dictFiles.Add("oms_managed_root.cs", 6295);
			  m_dictFiles.Add("oms_managed_service_callback.cs", 6296);
			  m_dictFiles.Add("oms_managed_storage.cs", 6297);
			  m_dictFiles.Add("oms_managed_streaming_interface.cs", 6298);
			  m_dictFiles.Add("oms_managed_struct.cs", 6299);
			  m_dictFiles.Add("oms_managed_struct_value.cs", 6300);
			  m_dictFiles.Add("oms_managed_subscription.cs", 6301);
			  m_dictFiles.Add("oms_managed_text_container.cs", 6302);
			  m_dictFiles.Add("oms_managed_text_library.cs", 6303);
			  m_dictFiles.Add("oms_managed_timespan.cs", 6304);
			  m_dictFiles.Add("oms_managed_timestamp.cs", 6305);
			  m_dictFiles.Add("oms_managed_typeinfo.cs", 6306);
			  m_dictFiles.Add("oms_managed_typeinfo_specific.cs", 6307);
			  m_dictFiles.Add("oms_managed_value.cs", 6308);
			  m_dictFiles.Add("oms_managed_value_type.cs", 6309);
			  m_dictFiles.Add("oms_managed_variable_type.cs", 6310);
		}

		internal static int GetFileNumber(string fileName)
		{
			// Lookup is by bare file name; a file that is not listed gets number 0.
			int number;
			return m_dictFiles.TryGetValue(fileName, out number) ? number : 0;
		}
	}

	/// <summary>
	/// Struct wrapper class for oms_error_t
	/// </summary>
	[Serializable]
	public struct Error
	{
		/// <summary>
		/// The masks select bit 63 (error), bit 62 (response extension) and bit 47 (server error)
		/// of the code.
		/// </summary>
		private const UInt64 OMS_ERROR_IS_ERR_MASK = 0x8000000000000000;
		private const UInt64 OMS_ERROR_IS_RE_MASK = 0x4000000000000000;
		private const UInt64 OMS_ERROR_SERVER_MASK = 0x800000000000;

		// Field needed for serialization purposes
		private Int64 m_error;

		/// <summary>
		/// Stores a raw code unchanged, for results returned by the wrapper.
		/// </summary>
		internal Error(Int64 oms_error)
		{
			m_error = oms_error;
		}

		public Error(ErrorCode code)
		{
			// The caller-info values come from this call, so the file number is the one for
			// oms_managed_error.cs (6285), whatever code constructed the Error.
			m_error = OmsSetOmsError(code, GenericErrorCode.ApplicationError).CompleteCode;
		}

		public int CodeNumber
		{
			get
			{
				// When the error source is 0 the code number is extracted as an OMS error,
				// otherwise as a general error; OMSErrorFileName and the ErrorSummary report
				// branch on the same test.
				if (OMSp_managed_linux.OMSpWrapper.Error.OmsGetErrorSrc(m_error) == 0)
				{
					return OMSp_managed_linux.OMSpWrapper.Error.OmsGetOmsError(m_error);
				}
				else
				{
					return OMSp_managed_linux.OMSpWrapper.Error.OmsGetError(m_error);
				}
			}
		}

		public Int64 CompleteCode
		{
			get { return m_error; }
			set { m_error = value; }
		}		

		public ErrorCode Code
		{
			get { return (ErrorCode) this.CodeNumber; }
		}

		public bool Succeeded
		{
			// The mask exceeds Int64.MaxValue, so the constant cast must be unchecked. Bit 63 is
			// the sign bit: code 0 succeeds, and any negative code fails. Succeeded and Failed are
			// always exact opposites.
			get { return ((m_error & unchecked((Int64) OMS_ERROR_IS_ERR_MASK)) == 0); }
		}

		public bool Failed
		{
			get { return ((m_error & unchecked((Int64) OMS_ERROR_IS_ERR_MASK)) != 0); }
		}

		public bool IsResponseExtension
		{
			// This mask fits in Int64, so no unchecked cast is needed.
			get { return ((m_error & (Int64) OMS_ERROR_IS_RE_MASK) != 0); }
		}

		public byte GenericCodeNumber
		{
			get { return OMSp_managed_linux.OMSpWrapper.Error.OmsGetErrorGeneric(m_error); }
		}

		public GenericErrorCode GenericCode
		{
			get { return (GenericErrorCode) this.GenericCodeNumber; }
		}

		public byte ErrorSource
		{
			get { return OMSp_managed_linux.OMSpWrapper.Error.OmsGetErrorSrc(m_error); }
		}

		public OMS.EnumEP.error_src_t ErrorSourceCode 
		{
			get { return (OMS.EnumEP.error_src_t) this.ErrorSource; }
		}

		public bool IsServerError
		{
			get { return ((m_error & (Int64) OMS_ERROR_SERVER_MASK) != 0); }
		}

		// Only available if (this.Code == ErrorCode.OmsError)
		public ushort OMSErrorLineNumber
		{
			get { return OMSp_managed_linux.OMSpWrapper.Error.OmsGetOmsLine(m_error); }
		}

		// Only available if (this.Code == ErrorCode.OmsError)
		public ushort OMSErrorFileNumber
		{
			get { return OMSp_managed_linux.OMSpWrapper.Error.OmsGetOmsFile(m_error); }
		}
		
		// Only available if (this.Code == ErrorCode.ServerContainerError)
		public ushort DebugInfo
		{
			get { return OMSp_managed_linux.OMSpWrapper.Error.OmsGetDebugInfo(m_error); }
		}

		// Only available if (this.Code == ErrorCode.OmsError)
		public string OMSErrorFileName
		{
			get
			{
				ushort fileNumber = this.OMSErrorFileNumber;
				// Enum.GetName returns null when no oms_filenames_t member has this number.
				return Enum.GetName(typeof (OMS.EnumEP.oms_filenames_t), fileNumber);
			}
		}

		/// <summary>
		/// Callers pass only the two codes; the compiler fills file and line from the call site.
		/// </summary>
		internal static Error OmsSetOmsError(ErrorCode errorCode, GenericErrorCode genericErrorCode,
			[CallerFilePath] String file = "", [CallerLineNumber] int line = 0)
		{
			// The directory is stripped at either kind of separator. For example, a path ending in
			// oms_managed_composition.cs becomes that bare name and maps to 6284.
			int fileNumber = ErrorHelper.GetFileNumber(Path.GetFileName(file.Replace('\\', '/')));
			return new Error(OMSp_managed_linux.OMSpWrapper.Error.OmsSetOmsError((int)errorCode, (int)genericErrorCode, fileNumber, line));
		}
	}
}
