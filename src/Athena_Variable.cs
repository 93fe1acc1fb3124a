/*
 * Static account fields shared process-wide; Athena_Callback sets user_id at login.
 */
using UnityEngine;

public class Athena_Variable
{
    #region Account Status
    public static string select_sarea;
    public static string user_id;
    #endregion
}
