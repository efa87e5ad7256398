/*
 * Holds one shared static string, built once at type initialization by decoding a fixed byte array
 * as ASCII.
 */
using System;

namespace PELDEBEX.Client.WebApp
{
    public class WebAppInstanceConstants
    {
        public static readonly String WebAppMutexName = System.Text.ASCIIEncoding.ASCII.GetString(new byte[] { 103, 99, 101, 105, 95, 57, 99, 100, 101, 54, 57, 55, 48, 45, 54, 51, 54, 52, 45, 52, 48, 98, 102, 45, 56, 101, 97, 98, 45, 98, 48, 99, 49, 55, 49, 53, 53, 55, 51, 54, 53 });

    }
}
