  /*
   * Binds a configuration element with five optional Uri attributes and exposes them as read-only
   * properties. Each attribute is described by one static ConfigurationProperty. That property is
   * handed to the configuration system through the Properties override, and each getter also uses
   * it as the key when reading the parsed value back from the base indexer. Adding an attribute
   * therefore needs a field, a getter and an entry in that collection.
   */
  using System;
using System.Configuration;


namespace MELRERO.BusinessObjects.Configuration
{

  public sealed class ActivationElement : ConfigurationElement
  {

    #region Fields 

    /// <summary>
    /// Each property pairs the attribute name used in the config file with type Uri, a null default
    /// and no options, so an omitted attribute is allowed and reads as null.
    /// </summary>
    private static readonly ConfigurationProperty _cloudRegistrationUri = new ConfigurationProperty( "cloudRegistrationUri",
                                                                                                     typeof( Uri ),
                                                                                                     null,
                                                                                                     ConfigurationPropertyOptions.None );

    private static readonly ConfigurationProperty _consoleRegistrationUri = new ConfigurationProperty( "consoleRegistrationUri",
                                                                                                       typeof( Uri ),
                                                                                                       null,
                                                                                                       ConfigurationPropertyOptions.None );

    private static readonly ConfigurationProperty _ilsUri = new ConfigurationProperty( "ilsUri",
                                                                                       typeof( Uri ),
                                                                                       null,
                                                                                       ConfigurationPropertyOptions.None );

    private static readonly ConfigurationProperty _userAccountStsUri = new ConfigurationProperty( "userAccountStsUri",
                                                                                                  typeof( Uri ),
                                                                                                  null,
                                                                                                  ConfigurationPropertyOptions.None );

    private static readonly ConfigurationProperty _validationUri = new ConfigurationProperty( "validationUri",
                                                                                              typeof( Uri ),
                                                                                              null,
                                                                                              ConfigurationPropertyOptions.None );

    #endregion


    #region Properties 

    public Uri CloudRegistrationUri
    {
      get
      {
        // The base indexer returns the value the configuration system converted from the attribute
        // text; the cast holds because the property is declared with type Uri, and the result is
        // null when the attribute was left out.
        return ( Uri )base[ _cloudRegistrationUri ];
      }
    }

    public Uri ConsoleRegistrationUri
    {
      get
      {
        return ( Uri )base[ _consoleRegistrationUri ];
      }
    }

    public Uri IlsUri
    {
      get
      {
        return ( Uri )base[ _ilsUri ];
      }
    }

    public Uri UserAccountStsUri
    {
      get
      {
        return ( Uri )base[ _userAccountStsUri ];
      }
    }

    public Uri ValidationUri
    {
      get
      {
        return ( Uri )base[ _validationUri ];
      }
    }

    protected override ConfigurationPropertyCollection Properties
    {
      get
      {
        // A fresh collection is built on every call; leaving a field out of it would make that
        // attribute unrecognised when the element is loaded.
        return new ConfigurationPropertyCollection() { _cloudRegistrationUri, _consoleRegistrationUri, _ilsUri, _userAccountStsUri, _validationUri };
      }
    }

    #endregion

  }

}
