// The logged-in user.
namespace FA.Global
{
    /// <summary>
    /// The logged-in user's id, admin flag and default unit, written by Security's log-in.
    /// </summary>
    public static class Session
    {
        public static int CurrUserId;
        public static bool Is_Admin;
        public static string DfUnit = "";
    }
}
