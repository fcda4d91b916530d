using GLib.Common;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P001
{
    /// <summary>
    /// The vector fields of the config tables are "(x;y;z)" strings that GHelp turns into vectors.
    /// </summary>
    public class GHelpParseTests
    {
        [Fact]
        public void VectorFieldsParseAndShortOnesGiveZero()
        {
            Assert.Equal(new Vector3(1f, 2.5f, -3f), GHelp.StringToVec3("(1;2.5;-3)"));
            Assert.Equal(new Vector2(4f, 5f), GHelp.StringToVec2("(4;5)"));
            Assert.Equal(Vector3.zero, GHelp.StringToVec3("(1;2)"));
        }
    }
}
