// Stands in for PinvokeWindowsNetworking, which connects a Windows network share (WNetAddConnection2)
// before the program copies photos there. Here konfig.smb_path names a local folder, so connecting only
// checks that the folder is reachable.
using System.IO;

public class PinvokeWindowsNetworking
{
    /// <summary>null when the folder is reachable, else the error text.</summary>
    public static string connectToRemote(string remoteUNC, string username, string password, bool promptUser)
    {
        return Directory.Exists(remoteUNC) ? null : "Brak dostępu do folderu: " + remoteUNC;
    }

    public static string disconnectRemote(string remoteUNC)
    {
        return null;
    }
}
