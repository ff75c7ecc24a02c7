/*
 * Tests that an Error built from an ErrorCode reads back its code, generic code, source and file
 * position, and that warnings count as success.
 */
using Siemens.Automation.OMSPlus.Managed;
using Xunit;

public class ErrorTests
{
    [Fact]
    public void ErrorReadsBackWhatWasPacked()
    {
        Error e = new Error(ErrorCode.ObjectNotFound);
        Assert.True(e.Failed);
        Assert.Equal(ErrorCode.ObjectNotFound, e.Code);
        Assert.Equal((int)ErrorCode.ObjectNotFound, e.CodeNumber);
        Assert.Equal(GenericErrorCode.ApplicationError, e.GenericCode);
        Assert.Equal(0, e.ErrorSource);
        // The file fields report the Error source file that packed the code.
        Assert.Equal(6285, e.OMSErrorFileNumber);
        Assert.Equal("oms_managed_error_cs", e.OMSErrorFileName);
        Assert.True(e.OMSErrorLineNumber > 0);
    }

    [Fact]
    public void WarningsSucceed()
    {
        Error e = new Error(ErrorCode.WarningDefaultValue);
        // A warning code still reports success.
        Assert.True(e.Succeeded);
        Assert.Equal(ErrorCode.WarningDefaultValue, e.Code);
    }
}
