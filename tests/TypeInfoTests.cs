/*
 * Builds a plain structure description member by member and checks what it reports back: names,
 * LIDs, offsets, string and array details, total length and per-member CRCs. Members are added one
 * after another until AddMemberEnd closes the list, and after that further members are refused.
 * The error test covers unknown and duplicate LIDs, a rejected struct reference and padding
 * smaller than the structure.
 */
using System.Linq;
using Siemens.Automation.OMSPlus.Managed;
using Xunit;

public class TypeInfoTests
{
    /// <summary>
    /// The same offset is used for both offset kinds, with public access, so Offset.Classic reads
    /// back as the value given.
    /// </summary>
    static PlainStructure.Member.OffsetInfo At(uint offset) => new PlainStructure.Member.OffsetInfo(offset, offset, PLMAccessability.PLMAccessabilityPublic);

    static PlainStructure ThreeMembers()
    {
        PlainStructure ps = new PlainStructure();
        Assert.True(ps.CanChangeStructureType);
        // speed is a DInt at offset 0, label is a string of length 10 at 4, and samples holds four
        // Ints from index 0 at 16.
        Assert.True(ps.AddMember(new PlainStructure.Scalar("speed", 1, SoftDataType.sdt_DInt, true, true, false, false, At(0))).Succeeded);
        Assert.True(ps.AddMember(new PlainStructure.String("label", 2, SoftDataType.sdt_String, false, false, false, false, At(4), 10)).Succeeded);
        Assert.True(ps.AddMember(new PlainStructure.ArrayOfScalar("samples", 3, SoftDataType.sdt_Int, false, true, false, false, At(16),
            new[] { new ArrayDimension(0, 4) })).Succeeded);
        // After AddMemberEnd the list is closed; TypeInfoErrors shows a later AddMember failing
        // with InvalidState.
        Assert.True(ps.AddMemberEnd().Succeeded);
        return ps;
    }

    [Fact]
    public void AddedMembersComeBackWithTheirDescriptions()
    {
        PlainStructure ps = ThreeMembers();
        var members = ps.GetMembers<IStructMember>().ToList();
        Assert.Equal(new[] { "speed", "label", "samples" }, members.Select(m => m.Name));
        Assert.Equal(new uint[] { 1, 2, 3 }, members.Select(m => m.Lid));
        // At the offsets given; the length follows from the sizes: DInt 4 bytes, String[10] 12
        // bytes, 4 x Int 8 bytes.
        Assert.Equal(new uint[] { 0, 4, 16 }, members.Select(m => m.Offset.Classic));
        Assert.True(members[0].HmiAccessible && members[0].HmiVisible && !members[0].HmiReadOnly);
        Assert.Equal(10u, ((IStringBase)members[1]).StringLength);
        ArrayDimension d = ((IArray)members[2]).Dimensions.Single();
        Assert.Equal((0, 4u), (d.LowerBound, d.Count));
        // None of the three members is an IPlainMember.
        Assert.Empty(ps.GetMembers<IPlainMember>());

        // The last member starts at 16 and takes 8 bytes, so the length is 24.
        Assert.Equal(24u, ps.GetTypeInfoLength(true));
        uint crc1 = 0, crc2 = 0;
        // CalculateCRC takes a path of LIDs, and a single entry picks a top-level member.
        Assert.True(ps.CalculateCRC(new uint[] { 2 }, ref crc1).Succeeded);
        Assert.True(ps.CalculateCRC(new uint[] { 3 }, ref crc2).Succeeded);
        Assert.NotEqual(crc1, crc2);
        // A member's CRC follows its description, and V2 has its own.
        PlainStructure other = new PlainStructure();
        other.AddMember(new PlainStructure.Scalar("speed", 1, SoftDataType.sdt_Int, true, true, false, false, At(0)));
        uint v1 = 0, v2 = 0, otherV1 = 0;
        Assert.True(ps.CalculateCRC(new uint[] { 1 }, ref v1).Succeeded);
        Assert.True(ps.CalculateCRC_V2(new uint[] { 1 }, ref v2).Succeeded);
        Assert.True(other.CalculateCRC(new uint[] { 1 }, ref otherV1).Succeeded);
        // other differs from ps only in the type of speed, Int against DInt, and that alone
        // changes the CRC.
        Assert.NotEqual(v1, otherV1);
        Assert.NotEqual(v1, v2);
        // The fresh structure allowed a change of structure type, and by this point it no longer
        // does.
        Assert.False(ps.CanChangeStructureType);
    }

    [Fact]
    public void TypeInfoErrors()
    {
        PlainStructure ps = ThreeMembers();
        uint crc = 0;
        Assert.Equal(ErrorCode.InvalidLID, ps.CalculateCRC(new uint[] { 9 }, ref crc).Code);
        Assert.Equal(ErrorCode.InvalidState, ps.AddMember(new PlainStructure.Scalar("late", 4, SoftDataType.sdt_Int, false, false, false, false, At(24))).Code);
        PlainStructure other = new PlainStructure();
        other.AddMember(new PlainStructure.Scalar("a", 1, SoftDataType.sdt_Int, false, false, false, false, At(0)));
        // LID 1 is already taken by a, so a second member with it is refused.
        Assert.Equal(ErrorCode.InvalidLID, other.AddMember(new PlainStructure.Scalar("b", 1, SoftDataType.sdt_Int, false, false, false, false, At(2))).Code);
        // A structure reference with 0 as its last argument is rejected as an invalid value.
        Assert.Equal(ErrorCode.InvalidArgumentValue, other.AddMember(new PlainStructure.StructureRef("c", 2, SoftDataType.sdt_Struct, false, false, false, false, At(2), 0)).Code);
        FunctionBlockPadding tooSmall = new FunctionBlockPadding { SizeClassic = 1 };
        // A classic size of 1 is below the 24 bytes the three members take, so setting it with
        // reserve fails.
        Assert.True(ps.SetSizeWithReserve(ref tooSmall).Failed);
    }
}
