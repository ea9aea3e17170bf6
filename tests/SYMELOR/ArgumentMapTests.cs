using SYMELOR.Desktop;
using Xunit;

namespace SYMELOR.Tests.SYMELOR
{
    /// <summary>
    /// program.cs's batch rule: the batch options are set only when both -i and -o are given.
    /// </summary>
    public class ArgumentMapTests
    {
        // The condition program.cs tests before it sets Options.bArgOperation, ArgIn and ArgOut.
        static bool IsBatch(params string[] args) {
            ArgumentMap.Init(args);
            return ArgumentMap.GetOption("-i") != null && ArgumentMap.GetOption("-o") != null;
        }

        [Fact]
        public void BothSwitches_GiveBatchWithTheirFiles() {
            Assert.True(IsBatch("-o", @"C:\out\result.xlsx", "-i", @"C:\in\fields.xlsx"));
            Assert.Equal(@"C:\in\fields.xlsx", ArgumentMap.GetOption("-i"));
            Assert.Equal(@"C:\out\result.xlsx", ArgumentMap.GetOption("-o"));
        }

        [Theory]
        [InlineData("-i", "fields.xlsx")]
        [InlineData("-o", "result.xlsx")]
        [InlineData("-i", "-o", "result.xlsx")]
        public void OneSwitchAlone_IsNoBatch(params string[] args) {
            Assert.False(IsBatch(args));
        }
    }
}
