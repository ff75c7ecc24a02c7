/*
 * Numbers the communication encodings implicitly from 0 to 3, with DefaultFormat as 0.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum CommunicationFormat : int
{
	DefaultFormat,
	XMLFormat,
	BinaryFormat,
	PackedBinaryFormat
}
