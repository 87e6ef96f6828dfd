/*
 * Tracks Apple in-app purchase requests and matches their results back to callbacks. Purchase
 * queues the callback under its product id and calls native code. TJApplePurchase_OnPayResult
 * later parses a '|'-separated result, dequeues the oldest waiting callback for that product and
 * runs it with a PayResult value. Callbacks that succeed are kept in Payment, so a later
 * LogPayment message for the same product runs them again with PayResult.统计.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Timers;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TJApplePurchase : MonoBehaviour
{

    /// <summary>
    /// Each product id has its own queue, so two purchases of the same product are answered in the
    /// order they were requested.
    /// </summary>
    static Dictionary<string, Queue<CallBackInfo>> PayQueue = new Dictionary<string, Queue<CallBackInfo>>();
    static CallBackInfo RestoreCBI = null;
    /// <summary>
    /// Holds the last product id requested. The Error branch dequeues by this id instead of by the
    /// first field of the result.
    /// </summary>
    static string PID = null;
    static Dictionary<string, CallBackInfo> Payment = new Dictionary<string, CallBackInfo>();

    [DllImport("__Internal")]
    private static extern void TJApplePurchase_Purchase(string pid);

    public static void Purchase(string pid, CallBackInfo cbi)
    {
        if (!PayQueue.ContainsKey(pid)) PayQueue[pid] = new Queue<CallBackInfo>();
        PID = pid;
        PayQueue[pid].Enqueue(cbi);
        TJApplePurchase_Purchase(pid);
    }

    [DllImport("__Internal")]
    private static extern void TJApplePurchase_Restore();
    public static void Restore(CallBackInfo cbi)
    {
        RestoreCBI = cbi;
        TJApplePurchase_Restore();
    }

    public void TJApplePurchase_OnPayResult(string param)
    {
        Debug.Log("TJApplePurchase_OnPayResult = " + param);
        // The fields are the product id, then "Purchase", "Restore" or "LogPayment", then a
        // status, plus an optional message for Error. For "p1|Purchase|Failed", pid is "p1" and
        // the oldest queued callback for p1 runs with PayResult.失败.
        var args = param.Split('|');
        var pid = args[0];
        switch (args[1])
        {
            case "Purchase":
                switch (args[2])
                {
                    case "Purchased":
                        if (PayQueue.ContainsKey(pid) && PayQueue[pid].Count>0)
                        {
						    Payment[pid] = PayQueue[pid].Dequeue();
							Payment[pid].Run(CallBackManager.PayResult.成功);
                        }
                        break;
                    case "Failed":
                        if (PayQueue.ContainsKey(pid) && PayQueue[pid].Count>0)
                        {
							PayQueue[pid].Dequeue().Run(CallBackManager.PayResult.失败);
                        }
                        break;
                    case "Restored":
                        // Only Restore sets RestoreCBI, so this line and the Restore branch need
                        // Restore to have been called first.
                        RestoreCBI.Run(pid);
                        break;
                    case "Error":
                        if (args.Length > 3) TJAPP.ShowMessage(args[3]);
                        if (PayQueue.ContainsKey(PID) && PayQueue[PID].Count>0)
                        {
							PayQueue[PID].Dequeue().Run(CallBackManager.PayResult.错误);
                        }
                        break;
                }
                break;
            case "Restore":
                switch (args[2])
                {
                    case "Completed":
                        RestoreCBI.Run(CallBackManager.RestoreResult.成功);
                        break;
                    case "Failed":
                        RestoreCBI.Run(CallBackManager.RestoreResult.失败);
                        break;
                }
                break;
            case "LogPayment":
                if (Payment.ContainsKey(pid))
                {
					Payment[pid].Run(CallBackManager.PayResult.统计);
                }
                break;
        }
    }
}
