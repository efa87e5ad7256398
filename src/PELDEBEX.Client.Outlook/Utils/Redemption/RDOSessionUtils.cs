/*
 * Handles the lifecycle of a Redemption session: creating it through RedemptionLoader, logging on
 * to a profile, logging off and releasing the COM object. CreateAndLogin passes a logged-on
 * session to the caller, who ends it with LogoutAndDispose. GetSessionProfiles uses a throwaway
 * session only to read profile names.
 */
namespace PELDEBEX.Utils.Redemption;

using System;
using System.Collections.Generic;
using global::Redemption;
/// <summary> <see cref="RDOSession"/> 工具										</summary>
public class RDOSessionUtils
{
    /// <summary> 获取所声明的Session配置									</summary>
    public static (List<string>, string) GetSessionProfiles()
    {
        List<string> ls_profiles = new();
        // The session is never logged on. Profile names and the default name are read from the
        // fresh object, which is released in finally even if enumeration throws.
        var rdoSession = RedemptionLoader.new_RDOSession();
        try
        {
            foreach (string profile in rdoSession.Profiles)
                ls_profiles.Add(profile);
            string defaultProfileName = rdoSession.Profiles.DefaultProfileName;
            return (ls_profiles, defaultProfileName);
        }
        finally
        {
            RDOObjectUtils.ReleaseComObject(rdoSession);
        }
    }
    /// <summary> 登录并打开会话											</summary>
    public static void LoginSession(RDOSession session, string profile, string passWord)
    {
        session.Logon(profile, passWord, false, false, null, false);
    }
    /// <summary> 创建并登录并打开新会话									</summary>
    public static RDOSession CreateAndLogin(string profile, string passWord)
    {
        var rDOSession = RedemptionLoader.new_RDOSession();
        try
        {
            LoginSession(rDOSession, profile, passWord);
        }
        catch
        {
            // When Logon fails, the session is released before rethrowing so no COM object is left
            // without an owner. On success, the caller owns it.
            RDOObjectUtils.ReleaseComObject(rDOSession);
            throw;
        }
        return rDOSession;
    }
    /// <summary> 退出会话												</summary>
    public static void LogoutSession(RDOSession session)
    {
        // Logoff is tried only on a logged-on session, and any exception it raises is swallowed.
        if (session.LoggedOn)
        {
            try
            {
                session.Logoff();
            }
            catch (Exception) { }
        }
    }
    /// <summary> 退出并释放会话											</summary>
    public static void LogoutAndDispose(RDOSession session)
    {
        try
        {
            LogoutSession(session);
        }
        finally
        {
            // The finally releases the session even if reading LoggedOn throws.
            RDOObjectUtils.ReleaseComObject(session);
        }
    }
}
