/*
 * Numbers that stand for managed source files when an error records where it arose, one member per
 * file. The ushort base type matches the ushort that Error.OmsGetOmsFile returns, and every value
 * fits the int fileNumber parameter of Error.OmsSetOmsError.
 */
namespace OMS
{
	namespace EnumEP
	{
		/// \enum oms_filenames_t
		/// \brief Names of the source files that an OMS error records by number.
		public enum oms_filenames_t : ushort
		{
			/// <summary>
			/// Values rise by one per member, 6277 through 6310 for 34 names in name order;
			/// renumbering any member changes which file an already issued number stands for.
			/// </summary>
			oms_managed_aid_cs = 6277,
			oms_managed_association_end_cs = 6278,
			oms_managed_bitset_cs = 6279,
			oms_managed_blob_cs = 6280,
			oms_managed_class_cs = 6281,
			oms_managed_client_session_cs = 6282,
			oms_managed_client_sessions_cs = 6283,
			oms_managed_composition_cs = 6284,
			oms_managed_error_cs = 6285,
			oms_managed_error_extension_cs = 6286,
			oms_managed_int8_cs = 6287,
			oms_managed_iterator_cs = 6288,
			oms_managed_locking_strategy_cs = 6289,
			oms_managed_object_cs = 6290,
			oms_managed_ocb_cs = 6291,
			oms_managed_proxy_root_cs = 6292,
			oms_managed_rfa_cs = 6293,
			oms_managed_rid_cs = 6294,
			oms_managed_root_cs = 6295,
			oms_managed_service_callback_cs = 6296,
			oms_managed_storage_cs = 6297,
			oms_managed_streaming_interface_cs = 6298,
			oms_managed_struct_cs = 6299,
			oms_managed_struct_value_cs = 6300,
			oms_managed_subscription_cs = 6301,
			oms_managed_text_container_cs = 6302,
			oms_managed_text_library_cs = 6303,
			oms_managed_timespan_cs = 6304,
			oms_managed_timestamp_cs = 6305,
			oms_managed_typeinfo_cs = 6306,
			oms_managed_typeinfo_specific_cs = 6307,
			oms_managed_value_cs = 6308,
			oms_managed_value_type_cs = 6309,
			oms_managed_variable_type_cs = 6310
		}
	}
}
