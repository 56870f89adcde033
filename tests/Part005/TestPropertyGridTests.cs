/*
 * Draws a property grid for test_node, then checks that selecting property 3, tagged KO, turns the
 * comments red and that selecting property 1 turns them black again.
 */
using System.Drawing;
using calravia.BTTemplate;
using Xunit;

namespace calravia.Tests.Part005
{
    public class TestPropertyGridTests
    {
        [Fact]
        public void ARowInErrorShowsItsCommentInRed()
        {
            using (var grid = new TestPropertyGrid("test_node"))
            {
                grid.Draw("Test");

                grid.SelectProperty(grid.FindProperty(3));
                Assert.Equal("KO", grid.FindProperty(3).Property.Tag);
                Assert.Equal(Color.Red, grid.CommentsForeColor);

                grid.SelectProperty(grid.FindProperty(1));
                Assert.Equal(Color.Black, grid.CommentsForeColor);
            }
        }
    }
}
