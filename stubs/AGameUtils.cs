// Stand-in of the store link (not the store): it opens nothing and writes one line for each call.
using System;

public static class AGameUtils
{
    public static void rateUsLink()
    {
        Console.WriteLine("AGameUtils.rateUsLink");
    }
}
