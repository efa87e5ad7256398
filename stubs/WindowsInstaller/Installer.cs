// Stand-in for the Windows Installer COM type library (msi.dll, ProgID "WindowsInstaller.Installer"):
// the declarations of the members that PELDEBEX.Utils.Win32 calls. The work is done by msi.dll on Windows;
// elsewhere no such COM class is registered, so nothing creates these objects.
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
    [ComImport, Guid("000C1090-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Installer
    {
        [DispId(22)]
        Database OpenDatabase(string DatabasePath, object OpenMode);
    }

    [ComImport, Guid("000C109D-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Database
    {
        [DispId(3)]
        View OpenView(string Sql);
    }

    [ComImport, Guid("000C109C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface View
    {
        [DispId(1)]
        void Execute(Record Params);

        [DispId(2)]
        Record Fetch();

        [DispId(4)]
        void Close();
    }

    [ComImport, Guid("000C1093-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Record
    {
        /// <summary>
        /// The record's fields as text, by 1-based field number (the type library's indexed property StringData).
        /// </summary>
        RecordStringData StringData { [DispId(1)] get; }
    }

    /// <summary>
    /// Gives C# the [field] form of the type library's indexed property Record.StringData.
    /// </summary>
    public interface RecordStringData
    {
        string this[int field] { get; }
    }
}
