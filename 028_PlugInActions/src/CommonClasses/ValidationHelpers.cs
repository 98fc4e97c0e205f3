using System.IO;
using System.Text.RegularExpressions;

namespace PlugInActions.CommonClasses
{
  /// <summary>
  /// Utility class for validating strings with common validation scenarios
  /// </summary>
  public class ValidationHelpers
  {
    #region Fields (4) 

    //Ye ol classic, works in all cases. Even though drives are extremely terse.
    private const string regexForDrive = @"^([a-zA-Z]\:)";
    /// <summary>
    /// Matches an environment variable reference anywhere, for example "%TEMP%"; the name may not
    /// contain path or wildcard characters.
    /// </summary>
    private const string regexForEnvVar = @"(%[^/:*?<>""""|\\]*%)";
    private const string regexForEnvVarAtStart = @"^(%[^/:*?<>""""|\\]*%)";
    /// <summary>
    /// A leading double backslash starts a UNC path; the rest may not contain the characters / : *
    /// ? &lt; &gt; " |.
    /// </summary>
    private const string regexForUncPAth = @"^(\\{2})([^/:*?<>""|]*)+";

    #endregion Fields 

    #region Methods (3) 

    // Public Methods (3) 
    public bool ContainsEnvironmentVariable(string str)
    {
      try
      {
        return Regex.Matches(str, regexForEnvVar, RegexOptions.IgnoreCase).Count > 0;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Checks the file path to ensure it does not violate the 
    /// rules for NTFS file name/directory restrictions. Includes //
    /// rules for UNC validation.
    /// </summary>
    /// <returns>True if this path will not violate rules when being
    /// written or used on NTFS.</returns>
    public bool FilePathValid(string filePath, bool folder, bool allowDriveOnly, bool allowWildcard)
    {
      // A bare "\\\\" is the UNC prefix with no server name.
      if (filePath.Trim().Equals(@"\\"))
        return false;

      // A file path cannot end in a separator, since that would name a folder.
      if (!folder && filePath.EndsWith(@"\"))
        return false;
      if (filePath.EndsWith("."))
        return false;
      string[] temp = filePath.Split(new char[] { '\\' });
      char[] invalChars = Path.GetInvalidFileNameChars();
      //User may have specified a drive with a colon but no other path.
      if (IsDriveLetter(filePath) && !allowDriveOnly)
        return false;
      if (temp.Length == 0)
        return false;
      //check the first section for the string to make sure it contains either a drive letter, an environment variable or a UNC path
      //If the filte starts with an environment variable then anything can follow it as it will be expanded at compiled time
      if (!Regex.IsMatch(temp[0], regexForDrive) && !Regex.IsMatch(temp[0], regexForEnvVarAtStart) && !Regex.IsMatch(filePath, regexForUncPAth))
        return false;
      if (Regex.IsMatch(temp[0], regexForDrive))
      {
        // After a drive letter, the next character must be a separator: "C:\\x" passes, while
        // "C:x" and a bare "C:" fail.
        if (filePath.Length < 3 || (filePath.Length > 2 && filePath[2] != '\\'))
          return false;
      }
      for (int i = 1; i < temp.Length; i++)
      {
        if (temp[i].IndexOfAny(invalChars) > -1)
        {
          // Wildcards are allowed only in the last segment, so "C:\\logs\\*.txt" passes but
          // "C:\\*\\a.txt" fails.
          if (allowWildcard && i == temp.Length - 1)
          {
            //Some chars we allow
            foreach (char c in invalChars)
            {
              if (c != '?' && '*' != c && temp[i].Contains(c.ToString()))
                return false;
            }
          }
          else
          {
            return false;
          }
        }
      }
      if (temp.Length > 0 && !Regex.IsMatch(temp[0], regexForDrive))
      {
        if (temp[0].IndexOfAny(invalChars) > -1)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Checks the LDAP query to make sure it is valid. There are 3 possible outcomes:
    /// 1. WinNT style,
    /// 2. LDAP with no container, or
    /// 3. LDAP with container
    /// </summary>
    /// <param name="ldap">LDAP string to check</param>
    /// <param name="allowWinNTStyle">If set to <c>true</c> [allow win NT style].</param>
    /// <param name="containerOptional">Is the container being provided?</param>
    /// <param name="allowCN">if set to <c>true</c> [allow CN].</param>
    /// <param name="allowOU">if set to <c>true</c> [allow OU].</param>
    /// <returns>
    /// </returns>
    public bool LDAPValid(string ldap, bool allowWinNTStyle, bool containerOptional, bool allowOU, bool allowCN)
    {
      char[] invalidChars = new char[] { ';', ':', '"', '<', '>', '*', '+', '=', '|', '?', ',' };
      string tempStr = "DC=";
      // Upper-casing makes the DC=, OU= and CN= checks case-insensitive.
      string tempLDAP = ldap.ToUpper();
      bool valid = true;
      if (allowCN || allowOU)
      {
        valid = false;
        if (!tempLDAP.Contains(tempStr))
        {
          valid = true;
        }
        else if (!containerOptional)
        {
          if (allowOU && !tempLDAP.Contains("OU="))
          {
            valid = true;
          }
          if (allowCN && !tempLDAP.Contains("CN="))
          {
            valid = true;
          }
        }
      }
      // Here valid means a failure was found. The query passes when nothing failed, or when it is
      // a WinNT-style name with exactly one separator and no invalid characters.
      return (!valid || (allowWinNTStyle && tempLDAP.Split(new char[] { '/', '\\' }).Length == 2 && ldap.IndexOfAny(invalidChars) == -1));
    }

    #endregion Methods 

    #region Protected Methods (1)
    /// <summary>
    /// We make this consideration because user may enter invalie chars
    /// in the container of C: but because we don't allow that folder
    /// they may never see the error that includes a message
    /// enforcing that constraint.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <returns></returns>
    protected bool IsDriveLetter(string path)
    {
      // Length under 4 catches "C:" and "C:\\" as drive-only paths.
      if (path.Length < 4 && Regex.IsMatch(path, regexForDrive))
      {
        return true;
      }
      //Test UNC path which is not mapped
      if (path.StartsWith("\\\\"))
      {
        //Make sure there is no other separator characters.
        int index = path.IndexOf('\\', 2);
        // A UNC path counts as a bare share when it has no further separator, or only a trailing
        // one, as in "\\\\server\\".
        if (index == path.Length - 1 || index == -1)
        {
          if (Regex.IsMatch(path, regexForUncPAth))
            return true;
        }
      }
      return false;
    }

    #endregion Protected Methods 
  }
}
