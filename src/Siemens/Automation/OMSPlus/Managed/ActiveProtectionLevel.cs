/*
 * Lists protection levels 1 to 5, with 0 meaning that no protection level is configured.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum ActiveProtectionLevel : int
{
	ActiveProtection_Level_NotConfigured = 0,
	ActiveProtection_Level_1 = 1,
	ActiveProtection_Level_2 = 2,
	ActiveProtection_Level_3 = 3,
	ActiveProtection_Level_4 = 4,
	ActiveProtection_Level_5 = 5
}
