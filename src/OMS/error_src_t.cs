namespace OMS
{
	namespace EnumEP
	{
		/// \enum error_src_t
		/// \brief Values representing the source of an error.
		/// \version V00.00.00
		/// \ingroup OmsErrorsTOMS
		///
		/// These values are used to classify the error information that is returned from the CPU.
		/// First, if there is a connection problem, the function return type \ref OMSp::Error can be checked.
		/// If that does not indicate a problem, the OMSp::Error::GetSource method can be used to
		/// identify the function block that is referred to. The values contained in the error_src_t enum
		/// are the standard values that can be found there. Those marked with \e _EC_ are those existing
		/// in the OB070x, those marked with \e _ST_ are used for errors that are returned by the
		/// EventClient function blocks. Values marked \e _CH_ are those used responding to problems
		/// with the OMS CPU functions themselves.
		///
		/// Keep in mind the upper bits contain the process ID of the target OMS task concerned. Usually,
		/// calling OMSp::Error::GetSource and OMSp::Error::GetDetailedCode take this into account
		/// so these parts will be merged out. This source value serves only as textual identifier for
		/// debugging purposes.
		public enum error_src_t : int
		{
			/// <summary>
			/// Internal and CPU_CH_OMS both equal 0, so a source of 0 cannot be told apart by
			/// value.
			/// </summary>
			error_src_OMS_internal = 0,
			error_src_CPU_CH_OMS = (0x00),
			error_src_CPU_CH_OST = (0x01),
			error_src_CPU_CH_IMC = (0x02),
			error_src_CPU_CH_LMC = (0x03),
			error_src_CPU_CH_WMC = (0x04),
			error_src_CPU_CH_EVC = (0x05),
			error_src_CPU_CH_OBEXEC = (0x06),
			error_src_CPU_CH_TIS = (0x07),
			error_src_CPU_CH_ALRM = (0x08),
			error_src_CPU_CH_SDC = (0x09),
			error_src_CPU_CH_PIC = (0x0A),
			error_src_CPU_CH_STIME = (0x0B),
			error_src_CPU_CH_RTIME = (0x0C),
			error_src_CPU_CH_COMP = (0x0D),
			error_src_CPU_CH_KERNEL = (0x0E),
			error_src_CPU_CH_BUS = (0x0F),
			error_src_CPU_CH_CIO = (0x10),
			error_src_CPU_CH_PNIOC_IF = (0x11),
			error_src_CPU_CH_XPNIOC_IF = (0x12),
			error_src_CPU_CH_DPM_IF = (0x13),
			error_src_CPU_CH_XDPM_IF = (0x14),
			error_src_CPU_CH_WEB = (0x15),
			error_src_CPU_CH_SNMP = (0x16),
			error_src_CPU_CH_SPS7 = (0x17),
			error_src_CPU_CH_SECU = (0x18),
			error_src_CPU_CH_CPU_PARAM = (0x19),
			error_src_CPU_CH_CPU_HARDWARE = (0x1A),
			error_src_CPU_CH_RW_ATTRIB = (0x1B),
			/// <summary>
			/// Codes jump from 0x1B to 0x20; 0x1C to 0x1F are not defined here.
			/// </summary>
			error_src_CPU_CH_ACE_FILESYSTEM = (0x20),
			error_src_CPU_CH_ACE_COM = (0x21),
			error_src_CPU_CH_BACKUP = (0x22),
			error_src_CPU_CH_OPC_UA = (0x23),
			error_src_CPU_CH_OpenSSL = (0x24),
			error_src_CPU_CH_HSYNC = (0x30),
			error_src_CPU_CH_ELS = (0x40),
			error_src_CPU_CH_ELS_L01 = (0x41),
			error_src_CPU_CH_ELS_L02 = (0x42),
			error_src_CPU_CH_ELS_L03 = (0x43),
			error_src_CPU_CH_ELS_L04 = (0x44),
			error_src_CPU_CH_ELS_L05 = (0x45),
			error_src_CPU_CH_ELS_L06 = (0x46),
			error_src_CPU_CH_ELS_L07 = (0x47),
			error_src_CPU_CH_ELS_L08 = (0x48),
			error_src_CPU_CH_ELS_L09 = (0x49),
			error_src_CPU_CH_ELS_L10 = (0x4A),
			error_src_CPU_CH_ELS_L11 = (0x4B),
			error_src_CPU_CH_ELS_L12 = (0x4C),
			error_src_CPU_CH_ELS_L13 = (0x4D),
			error_src_CPU_CH_ELS_L14 = (0x4E),
			error_src_CPU_CH_ELS_L15 = (0x4F),
			error_src_CPU_CH_ELS_L16 = (0x50),
			error_src_CPU_CH_ELS_L17 = (0x51),
			error_src_CPU_CH_ELS_L18 = (0x52),
			error_src_CPU_CH_ELS_L19 = (0x53),
			error_src_CPU_CH_ELS_L20 = (0x54),
			error_src_CPU_CH_ELS_L21 = (0x55),
			error_src_CPU_CH_ELS_L22 = (0x56),
			error_src_CPU_CH_ELS_L23 = (0x57),
			error_src_CPU_CH_ELS_L24 = (0x58),
			error_src_CPU_CH_ELS_L25 = (0x59),
			error_src_CPU_CH_ELS_L26 = (0x5A),
			error_src_CPU_CH_T_BLOCKS = (0x5B),
			error_src_CPU_CH_IE_CONFIG = (0x5C),
			error_src_CPU_CH_BMC = (0x5D),
			error_src_CPU_CH_DR = (0x5E),
			error_src_CPU_CH_CONNECTION = (0x5F),
			error_src_CPU_CH_SMC = (0x60),
			error_src_CPU_CH_SAP = (0x61),

			/// <summary>
			/// CP_CH entries continue the same numbering directly after the CPU entries.
			/// </summary>
			error_src_CP_CH_GPRS = (0x62),
			error_src_CP_CH_DPM = (0x63),
			error_src_CP_CH_DPS = (0x64),
			error_src_CP_CH_PN = (0x65),
			error_src_CP_CH_PNIOC = (0x66),

			error_src_CP_CH_SINUMERIC = (0x70),

			error_src_CPU_CH_ID = (0x78),

			error_src_CP_CH_SM_SOFTBUS = (0xD0),
			error_src_CP_CH_SM_COM_IF = (0xD1),
			error_src_CP_CH_SM_CS_CC = (0xD2),

			/// <summary>
			/// 0xFF is the largest code here; process ID bits above the low range have to be masked
			/// off before comparing against these values.
			/// </summary>
			error_src_CPU_CH_DEFAULT = (0xFF)
		};
	}
}
