/*
 * Fetches the response extensions attached to a result and exposes each one's fields as managed
 * values. ResponseExtensionContainer reads a native array of extension pointers, copies each
 * extension into a managed ResponseExtension, and deletes the native one. Each string property
 * asks the wrapper for a UTF-8 buffer, copies it, then releases the buffer. ErrorSummary reads
 * most of these properties to build a multi-line text report.
 */
using System;
using System.Runtime;
using OMS.EnumEP;
using OMSp_managed_linux;

namespace Siemens.Automation.OMSPlus.Managed
{
	public class ResponseExtensionContainer : Siemens.Automation.OMSPlus.Managed.Object
	{
		public ResponseExtensionContainer() : base(null)
		{
			m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer();
		}

		~ResponseExtensionContainer()
		{
			Dispose(false);
		}

		/// <summary>
		/// Forwards to the same helper as GetResponseExtensions, so both names behave identically.
		/// </summary>
		public Error GetResopnseExtensions(ref ResponseExtension[] extensions) // depricated
		{
			return this.GetResponseExtensionsHelper(ref extensions);
		}

		public Error GetResponseExtensions(ref ResponseExtension[] extensions)
		{
			return this.GetResponseExtensionsHelper(ref extensions);
		}

		internal unsafe Error GetResponseExtensionsHelper(ref ResponseExtension[] response_extensions)
		{
			void* pltResp = null;
			int no_of_responses = 0;
			// The output is cleared first, so a caller sees null after a failed call and an empty
			// array, not null, when the count is zero.
			response_extensions = null;

			// The wrapper sets pltResp to a native block and no_of_responses to the number of
			// entries in it.
			Int64 error = UnmanagedResponExtCont.GetResponseExtensions(&pltResp, ref no_of_responses);   //no_of_responses is the output parameterr


			Error Error = new Error(error);
			if (Error.Failed)
			{
				return Error;
			}

			if (no_of_responses == 0)
				response_extensions = new ResponseExtension[0];
			else
			{
				// The block is read as an array of pointers, one per extension; for example, a
				// count of 3 reads entries 0 to 2.
				IntPtr* ptrRespExt = (IntPtr*)pltResp;
				response_extensions = new ResponseExtension[no_of_responses];
				for (int counter = 0; counter < no_of_responses; counter++)
				{
					// The native struct is read through the pointer before DeleteUnmanagedObject
					// is given that same pointer, so the managed wrapper never needs the deleted
					// object.
					OMSp_managed_linux.OMSpWrapper.ResponseExtension tempResponseExt = OMSp_managed_linux.OMSpWrapper.ResponseExtension.__CreateInstance(
						*(OMSp_managed_linux.OMSpWrapper.ResponseExtension.__Internal*)ptrRespExt[counter], false);
					OMSp_managed_linux.OMSpWrapper.ResponseExtension.DeleteUnmanagedObject(ptrRespExt[counter]);
					response_extensions[counter] = new ResponseExtension(tempResponseExt);
				}
			}
			return Error;
		}

		internal OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer UnmanagedResponExtCont
		{
			get { return (OMSp_managed_linux.OMSpWrapper.ResponseExtensionContainer)m_obj_ptr; }
		}


	}

	public class ResponseExtension : Siemens.Automation.OMSPlus.Managed.Object
	{
		public ResponseExtension() : base(null)
		{
			m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.ResponseExtension();
		}

		internal ResponseExtension(OMSp_managed_linux.OMSpWrapper.ResponseExtension r) : base(r)
		{
		}

		~ResponseExtension()
		{
			Dispose(false);
		}

		public unsafe string ErrorFileName
		{
			get
			{
				byte* pStr = null;
				uint count = 0;
				string retval = null;
				// A nonzero return means the string exists. The byte count is used for UTF-8
				// decoding, and the native buffer is released only after the copy; a zero return
				// leaves the result null. The other string properties follow the same steps.
				if (UnmanagedRespExt.ErrorFileName(&pStr, ref count) != 0)
				{
					retval = Value.UTF8ToString(pStr, count);
					//free memory of the string !!

					OMSp_managed_linux.OMSpWrapper.ResponseExtension.ReleaseString(pStr);

				}
				return retval;
			}
		}

		public unsafe string ErrorObjectName
		{
			get
			{
				byte* pStr = null;
				uint count = 0;
				string retval = null;
				if (UnmanagedRespExt.ErrorObjectName(&pStr, ref count) != 0)
				{
					retval = Value.UTF8ToString(pStr, count);
					//free memory of the string !!

					OMSp_managed_linux.OMSpWrapper.ResponseExtension.ReleaseString(pStr);

				}
				return retval;
			}
		}

		public unsafe string ErrorObjectName2
		{
			get
			{
				byte* pStr = null;
				uint count = 0;
				string retval = null;
				if (UnmanagedRespExt.ErrorObjectName2(&pStr, ref count) != 0)
				{
					retval = Value.UTF8ToString(pStr, count);
					//free memory of the string !!

					OMSp_managed_linux.OMSpWrapper.ResponseExtension.ReleaseString(pStr);

				}
				return retval;
			}
		}

		public unsafe string ErrorAttributeName
		{
			get
			{
				byte* pStr = null;
				uint count = 0;
				string retval = null;
				if (UnmanagedRespExt.ErrorAttributeName(&pStr, ref count) != 0)
				{
					retval = Value.UTF8ToString(pStr, count);
					//free memory of the string !!

					OMSp_managed_linux.OMSpWrapper.ResponseExtension.ReleaseString(pStr);

				}
				return retval;
			}
		}

		public unsafe string ErrorClassName
		{
			get
			{
				byte* pStr = null;
				uint count = 0;
				string retval = null;
				if (UnmanagedRespExt.ErrorClassName(&pStr, ref count) != 0)
				{
					retval = Value.UTF8ToString(pStr, count);
					//free memory of the string !!

					OMSp_managed_linux.OMSpWrapper.ResponseExtension.ReleaseString(pStr);

				}
				return retval;
			}
		}

		public unsafe string ErrorClassName2
		{
			get
			{
				byte* pStr = null;
				uint count = 0;
				string retval = null;
				if (UnmanagedRespExt.ErrorClassName2(&pStr, ref count) != 0)
				{
					retval = Value.UTF8ToString(pStr, count);
					//free memory of the string !!

					OMSp_managed_linux.OMSpWrapper.ResponseExtension.ReleaseString(pStr);

				}
				return retval;
			}
		}

		public Value ErrorAdditionalValue
		{
			get
			{
				OMSp_managed_linux.OMSpWrapper.Value value = new OMSp_managed_linux.OMSpWrapper.Value();
				// A nonzero result means a value was supplied and the new wrapper goes to the
				// returned Value; otherwise the wrapper is disposed and null is returned.
				long result = UnmanagedRespExt.ErrorAdditionalValue(value);
				if (result != 0)
				{
					return new Value(value);
				}
				else
				{
					value.Dispose(true);
					return null;
				}
			}
		}

		public Error ErrorReturn
		{
			// Builds a new Error struct on each read from the wrapper's raw code.
			get { return new Error(UnmanagedRespExt.ErrorReturn); }
		}

		public bool ErrorIsFileSystemError
		{
			get { return UnmanagedRespExt.ErrorIsFileSystemError; }
		}

		public bool ErrorIsLoadError
		{
			get { return UnmanagedRespExt.ErrorIsLoadError; }
		}

		public Rid ErrorObjectRID
		{
			get { return new Rid(UnmanagedRespExt.ErrorObjectRID); }
		}

		public Rid ErrorClassRID
		{
			get { return new Rid(UnmanagedRespExt.ErrorClassRID); }
		}

		public Aid ErrorAttributeID
		{
			get { return new Aid(UnmanagedRespExt.ErrorAttributeID); }
		}

		public Rid ErrorClassRID2
		{
			get { return new Rid(UnmanagedRespExt.ErrorClassRID2); }
		}

		public Rid ErrorObjectRID2
		{
			get { return new Rid(UnmanagedRespExt.ErrorObjectRID2); }
		}

		public unsafe string ErrorText
		{
			get
			{
				byte* pStr = null;
				uint count = 0;
				string retval = null;
				if (UnmanagedRespExt.ErrorText(&pStr, ref count) != 0)
				{
					retval = Value.UTF8ToString(pStr, count);
					//free memory of the string !!

					OMSp_managed_linux.OMSpWrapper.ResponseExtension.ReleaseString(pStr);

				}
				return retval;
			}
		}

		public string ErrorSummary
		{
			get
			{
				// When the extension carries no summary flag, null is returned and none of the
				// other fields are read.
				if (!UnmanagedRespExt.ErrorSummary)
				{
					return null;
				}
				else
				{
					// Read once and reused, so every line of the report describes the same code.
					Error errorReturn = ErrorReturn;

					// Int64 hex formatting prints negative codes in two's complement; for example,
					// -1 prints as 0xffffffffffffffff. Format "x2" pads the source to at least two
					// digits, so 5 prints as 0x05.
					string error = "0x" + errorReturn.CompleteCode.ToString("x", System.Globalization.CultureInfo
						.InvariantCulture);
					string error_src = "0x" + errorReturn.ErrorSource.ToString("x2", System.Globalization.
						CultureInfo.InvariantCulture);
					// Enum.GetName gives null for undefined values, and null concatenates as empty
					// text inside the parentheses.
					string error_src_name = Enum.GetName(typeof (error_src_t), (int)errorReturn.ErrorSource);
					string generic_error = Enum.GetName(typeof (generic_error_t), (int)errorReturn.GenericCode);


					string retval = String.Empty;

					retval += "\n\n=================================================================\n" + "ResponseExtension\n";

					// Display general error information
					retval += "\nError:\n" + 
						"  CompleteCode:       " + error + "\n" +
						"  ErrorSource:        " + error_src + "\t" + "(" + error_src_name + ")\n" +
						"  GenericCodeNumber:  " + errorReturn.GenericCodeNumber.ToString() + "\t" + "(" + generic_error + ")\n" +
						"  IsServerError:      " + errorReturn.IsServerError.ToString();

					// Display detailed error information depending on the error source
					if ( errorReturn.ErrorSource == 0 )
					{
						string error_name = Enum.GetName(typeof (error_t), (int)errorReturn.Code);
						ushort fileNumber = errorReturn.OMSErrorFileNumber;

						retval += "\n  CodeNumber:         " + errorReturn.CodeNumber.ToString() + "\t" + "(" + error_name + ")\n" +
							"  OMSErrorFileName:   " + fileNumber.ToString() + "\t" + "(" + errorReturn.OMSErrorFileName + ")\n" +
							"  OMSErrorLineNumber: " + errorReturn.OMSErrorLineNumber.ToString() + "\n";
					}
					else
					{
						retval += "\n  CodeNumber:         " + errorReturn.CodeNumber.ToString() + "\n" +
							"  DebugInfo:          " + errorReturn.DebugInfo.ToString() + "\n";
					}

					// Text
					retval += "\nErrorText:            " + ErrorText + "\n";

					// Object RIDs are shown in hex, while class RIDs and the attribute ID are
					// shown in decimal.
					String obj1 = "0x" + ErrorObjectRID.RID.ToString("x", System.Globalization.CultureInfo.InvariantCulture);
					String obj2 = "0x" + ErrorObjectRID2.RID.ToString("x", System.Globalization.CultureInfo.InvariantCulture);

					// Each name property is read twice, once for the null test and once for the
					// text, so each present string is fetched, copied and released twice.
					retval +=	"\nObject 1:             " + obj1 + "\t" + "(" + ((ErrorObjectName == null)?("?"):(ErrorObjectName)) + ")" + "\n" +
								"Class  1:             " + ErrorClassRID.RID.ToString() + "\t" + "(" + ((ErrorClassName == null)?("?"):(ErrorClassName)) + ")" + "\n" +
								"Attribute:            " + ErrorAttributeID.AID.ToString() + "\t" + "(" + ((ErrorAttributeName == null)?("?"):(ErrorAttributeName)) + ")" + "\n" +
								"Object 2:             " + obj2 + "\t" + "(" + ((ErrorObjectName2 == null)?("?"):(ErrorObjectName2)) + ")" + "\n" +
								"Class  2:             " + ErrorClassRID2.RID.ToString() + "\t" + "(" + ((ErrorClassName2 == null)?("?"):(ErrorClassName2)) + ")" + "\n";

					// A null ErrorFileName prints as empty text.
					retval += "\nFileName:             " + ErrorFileName + "\n" + "LineNumber:           " + ErrorLineNumber.ToString() + "\n";
					retval += "\nIsFileSystemError:    " + ErrorIsFileSystemError.ToString() + "\n" + "IsLoadError:          " + ErrorIsLoadError.ToString() + "\n";

					// Finished with error information
					retval += "\nAdditionalValue:      " + "?" + "\n";

					return retval;
				}
			}
		}

		public uint ErrorLineNumber
		{
			get { return UnmanagedRespExt.ErrorLineNumber; }
		}
		internal OMSp_managed_linux.OMSpWrapper.ResponseExtension UnmanagedRespExt
		{
			// Casts m_obj_ptr; the field must hold a wrapper ResponseExtension.
			get { return (OMSp_managed_linux.OMSpWrapper.ResponseExtension)m_obj_ptr; }
		}

	}
}
