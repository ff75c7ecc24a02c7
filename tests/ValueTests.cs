/*
 * Round-trips every scalar kind, strings, byte arrays, bitsets and timespans through Value, then
 * walks a sparse array, fills an empty struct value and checks the type and range errors. Each
 * value goes in through a constructor or SetValue and comes out through GetValue into a typed ref
 * local, and grouped asserts compare the locals afterwards. Array elements are reached by key and
 * struct members by path. ArrayValueIterator visits the keys of an array Value.
 */
using System;
using Siemens.Automation.OMSPlus.Managed;
using Xunit;
using ValueType = Siemens.Automation.OMSPlus.Managed.ValueType;

public class ValueTests
{
    [Fact]
    public void EveryKindComesBackEqual()
    {
        // Each value lies outside the range of a smaller or signed type, such as 200 for a byte or
        // 4000000000 for a uint, so any narrowing or sign change on the way would show.
        bool b = false; byte u8 = 0; sbyte i8 = 0; short i16 = 0; ushort u16 = 0; int i32 = 0; uint u32 = 0;
        long i64 = 0; ulong u64 = 0; float f = 0; double d = 0; string s = null; byte[] bytes = null;
        Aid aid = new Aid(); Rid rid = new Rid(); Bitset16 bits = new Bitset16(); Timespan span = new Timespan();

        new Value(true).GetValue(ref b);
        new Value((byte)200).GetValue(ref u8);
        // A signed byte goes in through the Int8 wrapper.
        new Value(new Int8(-5)).GetValue(ref i8);
        new Value((short)-300).GetValue(ref i16);
        new Value((ushort)60000).GetValue(ref u16);
        new Value(-70000).GetValue(ref i32);
        new Value(4000000000u).GetValue(ref u32);
        new Value(-5000000000L).GetValue(ref i64);
        new Value(18000000000000000000UL).GetValue(ref u64);
        new Value(1.5f).GetValue(ref f);
        new Value(2.25).GetValue(ref d);
        new Value(new Aid(17)).GetValue(ref aid);
        new Value(new Rid(18)).GetValue(ref rid);
        // 0x8001 sets both the top and bottom bits of the sixteen.
        new Value(new Bitset16(0x8001)).GetValue(ref bits);
        Value text = new Value();
        // Non-ASCII letters check that the string keeps every character.
        text.SetValue("grüße");
        text.GetValue(ref s);
        Value raw = new Value();
        raw.SetValue(new byte[] { 1, 2, 3 });
        raw.GetValue(ref bytes);
        Value time = new Value();
        time.SetValue(new Timespan(-99));
        time.GetValue(ref span);

        Assert.Equal((true, (byte)200, (sbyte)-5, (short)-300, (ushort)60000, -70000, 4000000000u), (b, u8, i8, i16, u16, i32, u32));
        Assert.Equal((-5000000000L, 18000000000000000000UL, 1.5f, 2.25), (i64, u64, f, d));
        Assert.Equal((17u, 18u, (ushort)0x8001, -99L), (aid.AID, rid.RID, bits.UInt16Value, span.Int64Value));
        Assert.Equal("grüße", s);
        Assert.Equal(new byte[] { 1, 2, 3 }, bytes);

        Value copy = new Value();
        copy.CopyValue(text);
        // Equals compares content: the copy equals its source but not an int Value.
        Assert.True(copy.Equals(text));
        Assert.False(copy.Equals(new Value(1)));
        Assert.Equal(ScalarValueType.ScalarVT_OMS_STRING, copy.ValType.ScalarVT);
    }

    [Fact]
    public void ArrayIsWalkedByItsKeys()
    {
        Value array = new Value();
        // A sparse Int32 array starts with no elements, and its keys need not be contiguous.
        Assert.True(array.SetEmptyArrayValue(new ValueType(ScalarValueType.ScalarVT_OMS_INT32, ArrayValueType.ArrayVTSparseArray), 0).Succeeded);
        array.SetValue(10, new Value(100));
        array.SetValue(3, new Value(30));
        Assert.Equal(2u, array.ElementCount);
        // Each element of an Int32 array takes 4 bytes.
        Assert.Equal(4u, array.GetElementSize(3));

        ArrayValueIterator it = new ArrayValueIterator();
        Assert.True(it.SetIteratingValue(array).Succeeded);
        var seen = new System.Collections.Generic.List<(uint, int)>();
        // Keys come out in ascending order, 3 before 10, though 10 was set first.
        for (; !it.Done(); it.Next())
        {
            Value element = null;
            array.GetValue(it.ElementKey, ref element);
            int x = 0;
            element.GetValue(ref x);
            seen.Add((it.ElementKey, x));
        }
        Assert.Equal(new[] { (3u, 30), (10u, 100) }, seen);
        // Deleting key 3 leaves only key 10.
        Assert.True(array.DeleteValue(3).Succeeded);
        Assert.Equal(1u, array.ElementCount);
    }

    [Fact]
    public void EmptyStructValueHasItsStructuresSize()
    {
        Root root = new Root();
        Siemens.Automation.OMSPlus.Managed.Object device = null;
        root.CreateChildObject(new Rid(0x200), ref device);
        Value empty = new Value();
        // The struct type for Aid 5 comes from the device's class, so the empty value carries that
        // structure's members and member {2} exists in the value read back.
        Assert.True(empty.SetEmptyValue(new ValueType(ScalarValueType.ScalarVT_OMS_STRUCT), device.ClassObject.GetVariableTypeFromAid(new Aid(5))).Succeeded);
        Assert.True(device.SetVariable(new Aid(5), empty).Succeeded);
        Value back = new Value();
        device.GetVariable(new Aid(5), back);
        StructValue point = null;
        Assert.True(back.GetValue(ref point).Succeeded);
        Value y = null;
        Assert.True(point.GetValue(new uint[] { 2 }, ref y).Succeeded);
        root.DeleteChildObject(device);
    }

    [Fact]
    public void WrongTypeAndRangeAreErrors()
    {
        int i = 0;
        string s = null;
        // There is no implicit conversion: a double is not read as an int, nor an int as a string.
        Assert.Equal(ErrorCode.InvalidValueType, new Value(1.5).GetValue(ref i).Code);
        Assert.Equal(ErrorCode.InvalidValueType, new Value(1).GetValue(ref s).Code);

        Value fixedArray = new Value();
        fixedArray.SetEmptyArrayValue(new ValueType(ScalarValueType.ScalarVT_OMS_INT32, ArrayValueType.ArrayVTFixArray), 2);
        Value element = null;
        // A fixed array of 2 holds indexes 0 and 1, so 2 and 5 are both out of range.
        Assert.Equal(ErrorCode.InvalidValueRange, fixedArray.GetValue(2, ref element).Code);
        Assert.Equal(ErrorCode.InvalidValueRange, fixedArray.SetValue(5, new Value(1)).Code);
        // Even at a valid index, a double cannot go into an Int32 array.
        Assert.Equal(ErrorCode.InvalidValueType, fixedArray.SetValue(0, new Value(1.0)).Code);

        bool flag = true;
        // A Bitset8 has flags 0 to 7, so index 8 is an invalid argument.
        Assert.Equal(ErrorCode.InvalidArgumentValue, new Bitset8(1).SetFlagAt(8, ref flag).Code);
    }
}
