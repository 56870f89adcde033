/*
 * Deletes the directory named by the first command-line argument.
 */
using System.IO;
namespace calravia.tools
{
	class DirRemover
	{
    private static void Main( string[] args )
    {
        string dir = args[0];
        // This non-recursive overload throws IOException if the directory isn't empty.
        Directory.Delete( dir );
    }
    }
}
