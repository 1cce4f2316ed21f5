using System;

namespace ICSharpCode.SharpZipLib.Core
{
    /// <summary>
    /// PathFilter filters directories and files using a form of shell pattern.
    /// </summary>
    /// <remarks>The pattern matching is done using the <see cref="NameFilter">NameFilter</see> class.
    /// To stop the directory scan set the Continue property in the event argument to false.
    /// </remarks>
    /// <example>This sample shows how to use a PathFilter to exclude all directorys traversed.
    /// Only files in the initial directory will be displayed.
    /// <code>
    /// using System;
    /// using ICSharpCode.SharpZipLib.Core;
    /// 
    /// class MainClass
    /// {
    ///    static void Main(string[] args)
    ///    {
    ///		var scanner = new FileSystemScanner(new NameFilter("*"));
    ///		var pathFilter = new PathFilter("mydir");
    ///		
    ///		scanner.ProcessFile = new ProcessFileHandler(ProcessFile);
    ///		scanner.Scan(string.Empty, true);
    ///	}
    ///	
    ///	static void ProcessFile(object sender, ScanEventArgs e)
    ///	{
    ///		Console.WriteLine(e.Name);
    ///	}
    /// }
    /// </code>
    /// </example>
    public class PathFilter : IScanFilter
    {
        NameFilter nameFilter;
		
	/// <summary>
	/// Initialise a new instance of <see cref="PathFilter"></see>.
	/// </summary>
	/// <param name="filter">The <see cref="NameFilter">filter</see> expression to apply.</param>
	public PathFilter(string filter)
	{
	  nameFilter = new NameFilter(filter);
	}

	/// <summary>
	/// Test a name to see if it matches the filter.
	/// </summary>
	/// <param name="name">The name to test.</param>
	/// <returns>True if the name matches; false otherwise.</returns>
	public virtual bool IsMatch(string name)
	{
		// The name is expanded to a full path first, so the pattern is matched against absolute
		// paths relative to the current directory.
		return nameFilter.IsMatch(System.IO.Path.GetFullPath(name));
	}
    }
}
