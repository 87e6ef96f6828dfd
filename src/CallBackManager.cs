/*
 * Keeps callbacks under numeric string ids that native messages can name. Set stores one under the
 * next id ("1", then "2") and returns it, and the count never resets. Get finds a callback and
 * removes it only when asked, and an unknown id gives null.
 */
using System.Collections.Generic;

public class CallBackManager {

    public enum PayResult { 成功, 失败, 错误, 统计 }
    public enum RestoreResult { 成功, 失败 }
    public enum ConnectResult { 成功, 失败 }

    static int LastId = 0;
    static Dictionary<string, CallBackInfo> CallBacks = new Dictionary<string, CallBackInfo>();

    //回调编号, 随原生消息以'|'分隔传递
    public static string Set(CallBackInfo cbi)
    {
        LastId++;
        string id = LastId.ToString();
        CallBacks[id] = cbi;
        return id;
    }

    public static CallBackInfo Get(string id, bool remove)
    {
        CallBackInfo cbi;
        if (!CallBacks.TryGetValue(id, out cbi)) return null;
        if (remove) CallBacks.Remove(id);
        return cbi;
    }
}
