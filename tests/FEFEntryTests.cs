using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace DalroVan
{
    // One class: xunit runs its tests one at a time, so the single-instance check sees no other test's copy.
    public class FEFEntryTests
    {
        private static Process Start(String args) =>
            Process.Start(Path.Combine(AppContext.BaseDirectory, "FEF"), args);

        [Fact]
        public void WithoutFriendsExitsMinusOne()
        {
            using Process fef = Start("");
            fef.WaitForExit();
            Assert.Equal(255, fef.ExitCode);
        }

        [Fact]
        public void SecondCopyExitsMinusTwoWhileFirstWaitsForGame()
        {
            using Process waiting = Start("-friends");
            try
            {
                Thread.Sleep(1000);
                Assert.False(waiting.HasExited);
                using Process second = Start("-friends");
                second.WaitForExit();
                Assert.Equal(254, second.ExitCode);
            }
            finally
            {
                waiting.Kill();
            }
        }
    }
}
