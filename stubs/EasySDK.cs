// Stand-in for the EasySDK payment, share and feedback SDK (a billing service, not rebuilt).
// It only prints what it was asked; it answers unpaid, and nothing in it completes a payment.
using System;

public static class EasySDK
{
    public static void CallPay(string payCode)
    {
        Console.WriteLine("EasySDK.CallPay " + payCode + ": unpaid, no payment completed");
    }

    public static void CallShare(string text)
    {
        Console.WriteLine("EasySDK.CallShare " + text);
    }

    public static void CallFeedBack()
    {
        Console.WriteLine("EasySDK.CallFeedBack: feedback asked for");
    }
}
