/*
 * Runs each method of API once in a fixed order and prints its result. Init comes first and
 * Release last because, as the tests show, calls made after Release answer -1.
 */
using System;
using MxNet2DotNet;

// Calls every method of API once, as a caller would, and prints each answer.
var api = new API();
Console.WriteLine($"Init: {api.Init()}");
Console.WriteLine($"VersionAPI: {api.VersionAPI()}");
Console.WriteLine($"VersionDRV_USB: {api.VersionDRV_USB()}");
Console.WriteLine($"Count: {api.Count()}");
Console.WriteLine($"MemSize(1): {api.MemSize(1)}");
Console.WriteLine($"Model(1): {api.Model(1)}");
Console.WriteLine($"Version(1): {api.Version(1)}");
// The same user code 1234 and dongle number 1 are passed to every call that takes them.
Console.WriteLine($"ReadSerNr(1234, 1): {api.ReadSerNr(1234, 1)}");
Console.WriteLine($"GetKeyFlag(1234, 1): {api.GetKeyFlag(1234, 1)}");
Console.WriteLine($"GetDriverFlag(1234, 1): {api.GetDriverFlag(1234, 1)}");
Console.WriteLine($"GetConfig(1): {api.GetConfig(1)}");
Console.WriteLine($"SetServerPort(8080): {api.SetServerPort(8080)}");
Console.WriteLine($"SetTimeOut(300): {api.SetTimeOut(300)}");
Console.WriteLine($"LogIn(1234, 1, 1): {api.LogIn(1234, 1, 1)}");
Console.WriteLine($"GetLoginCount(1234, 1, 1): {api.GetLoginCount(1234, 1, 1)}");
Console.WriteLine($"LogOut(1234, 1, 1): {api.LogOut(1234, 1, 1)}");
// Reset returns no value, so a fixed line is printed to show that the call came back.
api.Reset();
Console.WriteLine("Reset: done");
Console.WriteLine($"Release: {api.Release()}");
