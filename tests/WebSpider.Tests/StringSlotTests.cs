using Utilities;
using Xunit;

namespace WebSpider.Tests
{
    public class StringSlotTests
    {
        // ExecAction keeps each value under a hidden key; the setter and the getter name the same
        // slot through different decoder arguments, and the three values use three slots.
        [Fact]
        public void ValueStoredUnderOneCallIsFoundUnderAnotherAndSlotsStayApart()
        {
            ExecAction action = new ExecAction("spider.exe", "/P project", "/home/user");

            Assert.Equal("spider.exe", action.Command);
            Assert.Equal("/P project", action.Arguments);
            Assert.Equal("/home/user", action.WorkingDirectory);
        }
    }
}
