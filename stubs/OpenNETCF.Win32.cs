// Stand-in for OpenNETCF.Win32, the device's registry library, which is not to be had here.
// Only the members clsRegKey calls; each hands on to Microsoft.Win32's registry, which Mono
// keeps per user.
namespace OpenNETCF.Win32
{
  public sealed class Registry
  {
    public static readonly RegistryKey CurrentUser = new RegistryKey(Microsoft.Win32.Registry.CurrentUser);
  }

  public sealed class RegistryKey
  {
    private readonly Microsoft.Win32.RegistryKey mKey;

    internal RegistryKey(Microsoft.Win32.RegistryKey key)
    {
      mKey = key;
    }

    // A missing subkey stays null, as the device's registry reports it.
    private static RegistryKey wrap(Microsoft.Win32.RegistryKey key)
    {
      return key == null ? null : new RegistryKey(key);
    }

    public RegistryKey OpenSubKey(string name)
    {
      return wrap(mKey.OpenSubKey(name));
    }

    public RegistryKey OpenSubKey(string name, bool writable)
    {
      return wrap(mKey.OpenSubKey(name, writable));
    }

    public RegistryKey CreateSubKey(string name)
    {
      return wrap(mKey.CreateSubKey(name));
    }

    public object GetValue(string name)
    {
      return mKey.GetValue(name);
    }

    public void SetValue(string name, object value)
    {
      mKey.SetValue(name, value);
    }

    public void Close()
    {
      mKey.Close();
    }
  }
}
