/* Stand-in for the phone's iOS side: the functions that src/ declares with DllImport("__Internal").
   Each prints one line through the engine stand-in, which hands TJNative_Init its log and UnitySendMessage;
   the store answers unpaid, through UnitySendMessage as the player would deliver it. */
#include <stdarg.h>
#include <stdio.h>
#include <string.h>

static void (*Log)(const char *line);
static void (*UnitySendMessage)(const char *objectName, const char *methodName, const char *message);

void TJNative_Init(void (*log)(const char *), void (*sendMessage)(const char *, const char *, const char *))
{
    Log = log;
    UnitySendMessage = sendMessage;
}

static void Say(const char *format, ...)
{
    char line[1024];
    va_list args;
    va_start(args, format);
    vsnprintf(line, sizeof line, format, args);
    va_end(args);
    Log(line);
}

char *TJiOS_GetScreenSize(void)
{
    Say("TJiOS_GetScreenSize");
    return strdup("750x1334");
}

void TJiOS_ShowMessage(const char *msg)
{
    Say("TJiOS_ShowMessage %s", msg);
}

void TJiOS_ReviewApp(const char *appid)
{
    Say("TJiOS_ReviewApp %s", appid);
}

void TJiOS_NativeShare(const char *title, const char *image, const char *url)
{
    Say("TJiOS_NativeShare %s %s %s", title, image, url);
}

void TJApplePurchase_Purchase(const char *pid)
{
    char message[512];
    Say("TJApplePurchase_Purchase %s", pid);
    snprintf(message, sizeof message, "%s|Purchase|Failed", pid);
    UnitySendMessage("TJApplePurchase", "TJApplePurchase_OnPayResult", message);
}

void TJApplePurchase_Restore(void)
{
    Say("TJApplePurchase_Restore");
    UnitySendMessage("TJApplePurchase", "TJApplePurchase_OnPayResult", "|Restore|Completed");
}

void TJAppsFlyer_Init(const char *appkey, const char *appid)
{
    Say("TJAppsFlyer_Init %s %s", appkey, appid);
}

void TJAppsFlyer_EventPurchase(const char *pid, float price)
{
    Say("TJAppsFlyer_EventPurchase %s %g", pid, price);
}

void TJHolaAnalysis_GuestLogin(void)
{
    Say("TJHolaAnalysis_GuestLogin");
}

void TJHolaAnalysis_GAPLog(void)
{
    Say("TJHolaAnalysis_GAPLog");
}

void TJHolaAnalysis_Count(const char *id)
{
    Say("TJHolaAnalysis_Count %s", id);
}
