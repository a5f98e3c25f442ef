using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Base;
using ICSharpCode.Core;
using Xunit;

namespace JALNENIA.Tests
{
    public class WorkbenchTests
    {
        [Fact]
        public void ConfigIsRead()
        {
            Assert.Equal("SqlClient", ConfigurationManager.AppSettings["DbHelperProvider"]);
        }
    }
}
