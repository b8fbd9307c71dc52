using Xunit;

namespace DraraVio.Tests
{
    public class ConsoleStartTests
    {
        [Fact]
        public void UnknownActionIsRefusedWithTheProgramsMessage()
        {
            var run = new ProgramRun();
            string output = run.Run("-nowindow -ms3 -a XYZ -apikey k");
            Assert.Contains("Action 'XYZ' failed with an error: Unsupported action for Money S3: 'XYZ'", output);
        }
    }
}
