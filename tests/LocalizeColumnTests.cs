/*
 * Checks that LocalizeColumn turns column names into readable captions and back, keeps the
 * readable COMMAND TYPE apart from the COMMAND_TYPE code, and hands back names it does not know
 * unchanged in either direction.
 */
using Quest.Tuning.Oracle.Inspector;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    public class LocalizeColumnTests
    {
        [Fact]
        public void ColumnNamesTurnIntoDisplayNamesAndBack()
        {
            Assert.Equal("Buffer Gets/Executions", LocalizeColumn.ToDisplay("BUFFER_GETS/EXECUTIONS"));
            Assert.Equal("BUFFER_GETS/EXECUTIONS", LocalizeColumn.ToReal("Buffer Gets/Executions"));
            // The readable command type and Oracle's code of it are told apart.
            Assert.Equal("COMMAND TYPE", LocalizeColumn.ToReal(LocalizeColumn.ToDisplay("COMMAND TYPE")));
            // Each round trip must return its own input, so the two names must get different
            // captions.
            Assert.Equal("COMMAND_TYPE", LocalizeColumn.ToReal(LocalizeColumn.ToDisplay("COMMAND_TYPE")));
        }

        [Fact]
        public void UnknownNamesPassThrough()
        {
            Assert.Equal("MY_OWN_COLUMN", LocalizeColumn.ToDisplay("MY_OWN_COLUMN"));
            Assert.Equal("My Column", LocalizeColumn.ToReal("My Column"));
        }
    }
}
