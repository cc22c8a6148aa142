/*
 * Validates and stores a product registration key and records a first-use date, both under a
 * per-product subkey of the current user's registry. Both constructors write the install date if
 * none is stored yet, so creating any instance has a registry side effect. Validity is a pure
 * check of the hyphen-stripped 20-character key against fixed positions, the product code and
 * base-36 date characters. The key's date and the stored install date both decode through the same
 * base-36 helpers. Loading a stored key replaces the in-memory key string, and saving refuses any
 * key that fails validation.
 */
using System;
using OpenNETCF.Win32;

/// <summary>
/// Represents an exception in the clsRegKey class.
/// </summary>
class clsRegKeyException : ApplicationException
{
  internal clsRegKeyException(string message)
    : base(message)
  {
  }
}

/// <summary>
/// Encapsulates product registration key logic.
/// </summary>
class clsRegKey
{
  private ProductCodes mProductCode;
  /// <summary>
  /// Holds the key with hyphens; it stays empty until set by the four-part constructor or loaded by
  /// GetKeyFromRegistry.
  /// </summary>
  private string mKeyString = "";

  /// <summary>
  /// Constructor used to create empty key.
  /// </summary>
  internal clsRegKey(ProductCodes productCode)
  {
    mProductCode = productCode;
    saveDateInstalledToRegistry();
  }

  /// <summary>
  /// Constructor used to create key from its four parts.
  /// </summary>
  internal clsRegKey(ProductCodes productCode, string part1, string part2, string part3, string part4)
  {
    mProductCode = productCode;
    saveDateInstalledToRegistry();
    // Joining with hyphens puts the parts at offsets 0, 6, 12 and 18, which Part1 to Part4 read
    // back. Upper-casing matters because IsValid rejects lower-case letters.
    mKeyString = part1 + "-" + part2 + "-" + part3 + "-" + part4;
    mKeyString = mKeyString.ToUpper();
  }

  /// <summary>
  /// The numeric value is what a key must carry at positions 3 and 4, and it also names the
  /// registry subkey. Lowest and Highest alias the ends of the range.
  /// </summary>
  internal enum ProductCodes
  {
    Lowest = 1,
    Swoosh_2004_PC = 1,
    Swoosh_2004_Pocket_PC = 2,
    Swoosh_2004_Game_Reports = 3,
    Swoosh_2004_Season = 4,
    Swoosh_2004_PC_Suite = 5,
    Swoosh_2004_Pocket_PC_Suite = 6,
    Highest = 6
  }

  /// <summary>
  /// Decodes month, day and year from the same base-36 positions that IsValid range-checks. It
  /// throws on any key that fails validation.
  /// </summary>
  internal System.DateTime DateGenerated
  {
    get
    {
      if (!IsValid)
        throw new clsRegKeyException("Invalid registration key.");
      string hex = mKeyString.Replace("-", "");
      int mon = fromBase36(hex[1]);
      int day = fromBase36(hex[11]);
      int yr = fromBase36(hex[17]);
      return new DateTime(yr, mon, day);
    }
  }

  internal bool IsValid
  {
    get
    {
      try
      {
        string hex = mKeyString.Replace("-", "");
        if (hex.Length != 20)
          return false;

        // Positions 3 and 4 must be a decimal number matching this instance's product code. For
        // example, "02" passes only for code 2. A parse failure lands in the catch and yields
        // false.
        int prod = int.Parse(hex.Substring(3, 2));
        if (prod < 1 || prod > 6)
          return false;
        if (prod != (int)mProductCode)
          return false;

        if (hex[5] != '1')
          return false;

        // Characters 0 and 6 must be equal, and so must characters 2 and 19.
        if (hex[0] != hex[6] || hex[2] != hex[19])
          return false;

        // Positions 9 and 14 must hold fixed letters.
        if (hex[9] != 'M' || hex[14] != 'K')
          return false;

        // Month
        int mon = fromBase36(hex[1]);
        // Base 36 lets one character hold 1 to 12; for example, 'C' decodes to 12.
        if (mon < 1 || mon > 12)
          return false;

        // Day
        int day = fromBase36(hex[11]);
        // Days up to 31 need letters through 'V', which is 31.
        if (day < 1 || day > 31)
          return false;

        // Year
        int year = fromBase36(hex[17]);
        if (year < 4 || year > 14) // 2004 to 2014
          return false;

        // Every position not already checked as product code, a fixed character or a date must be
        // an upper-case hex digit. Together with the earlier checks, this covers all 20
        // characters.
        if (!isHexChar(hex[0]) || !isHexChar(hex[2]) || !isHexChar(hex[6]) ||
          !isHexChar(hex[7]) || !isHexChar(hex[8]) ||
          !isHexChar(hex[10]) || !isHexChar(hex[12]) || !isHexChar(hex[13]) ||
          !isHexChar(hex[15]) || !isHexChar(hex[16]) ||
          !isHexChar(hex[18]) || !isHexChar(hex[19]))
          return false;

        return true;
      }
      catch (Exception)
      {
        // Any exception counts as invalid, including a null key string left by loading a missing
        // value.
        return false;
      }
    }
  }

  internal ProductCodes ProductCode
  {
    get
    {
      return mProductCode;
    }
  }

  internal string ProductName
  {
    get
    {
      // Returns the enum member name with underscores turned into spaces.
      return mProductCode.ToString().Replace("_", " ");
    }
  }

  #region Registry Access

  private string registrySubKey
  {
    get
    {
      // The subkey ends with the product code's number, so each product keeps its own key and
      // install date.
      return @"Software\ObvaLinIT\" + ((int)mProductCode).ToString();
    }
  }

  /// <summary>
  /// Reads the four-character RegDate value in the order century, day, two-digit year, month. For
  /// example, "K554" gives century 20, day 5, year 5 and month 4, which is 5 April 2005. A missing
  /// subkey, a missing value or undecodable text each raise clsRegKeyException with a distinct
  /// message.
  /// </summary>
  internal System.DateTime DateInstalled
  {
    get
    {
      RegistryKey regKey = Registry.CurrentUser.OpenSubKey(registrySubKey);
      if (regKey == null)
        throw new clsRegKeyException("Date Installed error 01.");
      string str = (string)regKey.GetValue("RegDate");
      if (str == null)
        throw new clsRegKeyException("Date Installed error 02.");
      try
      {
        int cent = fromBase36(str[0]);
        int day = fromBase36(str[1]);
        int year = fromBase36(str[2]);
        int month = fromBase36(str[3]);
        DateTime dt = new DateTime(cent*100+year, month, day);
        return dt;
      }
      catch (Exception)
      {
        throw new clsRegKeyException("Date Installed error 03.");
      }
    }
  }

  internal long DaysSinceInstalled
  {
    get
    {
      // Uses local time. Because the stored date is at midnight and the cast truncates, any time
      // on the install day gives 0.
      TimeSpan ts = System.DateTime.Now.Subtract(DateInstalled);
      return (long)ts.TotalDays;
    }
  }

  internal string Part1
  {
    get
    {
      // These offsets assume the 23-character hyphenated layout built by the four-part
      // constructor; a shorter string makes Substring throw.
      return mKeyString.Substring(0, 5);
    }
  }

  internal string Part2
  {
    get
    {
      return mKeyString.Substring(6, 5);
    }
  }

  internal string Part3
  {
    get
    {
      return mKeyString.Substring(12, 5);
    }
  }

  internal string Part4
  {
    get
    {
      return mKeyString.Substring(18, 5);
    }
  }

  /// <summary>
  /// Replaces the in-memory key with the stored RegKey value, or with an empty string when the
  /// subkey is absent. Registry failures are rethrown as clsRegKeyException.
  /// </summary>
  internal void GetKeyFromRegistry()
  {
    try
    {
      RegistryKey regKey = Registry.CurrentUser.OpenSubKey(registrySubKey);
      if (regKey == null)
        mKeyString = "";
      else
        mKeyString = (string)regKey.GetValue("RegKey");
    }
    catch (Exception)
    {
      throw new clsRegKeyException("GetKey error 01.");
    }
  }

  /// <summary>
  /// Writes only a key that passes IsValid, opening the subkey for writing or creating it first.
  /// </summary>
  internal void SaveKeyToRegistry()
  {
    if (!IsValid)
      throw new clsRegKeyException("SaveKey error 01.");
    try
    {
      RegistryKey regKey = Registry.CurrentUser.OpenSubKey(registrySubKey, true);
      if (regKey == null)
        regKey = Registry.CurrentUser.CreateSubKey(registrySubKey);
      regKey.SetValue("RegKey", mKeyString);
      regKey.Close();
    }
    catch (Exception)
    {
      throw new clsRegKeyException("SaveKey error 02.");
    }
  }

  /// <summary>
  /// Writes the install date only once: an existing RegDate returns early, so later instances never
  /// move the trial start.
  /// </summary>
  private void saveDateInstalledToRegistry()
  {
    try
    {
      RegistryKey regKey = Registry.CurrentUser.OpenSubKey(registrySubKey, true);
      if (regKey == null)
        regKey = Registry.CurrentUser.CreateSubKey(registrySubKey);
      string str = (string)regKey.GetValue("RegDate");
      if (str != null)
        return;
      // The year is split into century and two-digit year so each fits one base-36 character. For
      // example, 2005 gives 20 ('K') and 5 ('5').
      int cent = int.Parse(System.DateTime.Now.Year.ToString("0000").Substring(0, 2));
      int year = int.Parse(System.DateTime.Now.Year.ToString("0000").Substring(2, 2));
      int month = System.DateTime.Now.Month;
      int day = System.DateTime.Now.Day;
      // The character order here must match the order in which DateInstalled decodes them.
      str = new string(new char[] { toBase36(cent), toBase36(day), toBase36(year), toBase36(month) });
      regKey.SetValue("RegDate", str);
      regKey.Close();
    }
    catch (Exception)
    {
      throw new clsRegKeyException("saveDateInstalled error 01.");
    }
  }

  #endregion

  #region Numeric Conversion

  // Only accepts base 36 numbers. Throws exception otherwise.
  private int fromBase36(char character)
  {
    // Digits map to 0-9 and upper-case letters to 10-35 by subtracting their character codes: 48
    // for '0', and 55 so that 'A' becomes 10. Lower-case letters throw.
    if (character >= '0' && character <= '9')
      return (character - 48);
    if (character >= 'A' && character <= 'Z')
      return (character - 55);
    else
      throw new clsRegKeyException("Invalid argument in number conversion.");
  }

  // Only accepts 0 to 35. Throws exception otherwise.
  private char toBase36(int number)
  {
    // This is the inverse of fromBase36. For example, 20 returns 'K' and 5 returns '5'.
    if (number >= 0 && number <= 9)
      return (char)(number + 48);
    if (number >= 10 && number <= 35)
      return (char)(number + 55);
    else
      throw new clsRegKeyException("Invalid argument in number conversion.");
  }

  // Returns true if argument is 0-9 or A-F.
  private bool isHexChar(char character)
  {
    if (character >= '0' && character <= '9')
      return true;
    if (character >= 'A' && character <= 'F')
      return true;
    else
      return false;
  }

  #endregion
}
