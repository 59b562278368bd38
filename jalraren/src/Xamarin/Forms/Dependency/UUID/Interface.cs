/*
 * Declares two device-identifier contracts with the same shape, one in
 * Xamarin.Forms.Dependency.UUID and one in jalraren, each returning a string.
 */
using System;
using Xamarin.Forms.Dependency.UUID;

namespace Xamarin.Forms.Dependency.UUID
{
    public interface IDevice
    {
        string GetIdentifier();
    }
}

namespace jalraren
{
    public interface IDevice
    {
        String GetIdentifier();
    }
}
