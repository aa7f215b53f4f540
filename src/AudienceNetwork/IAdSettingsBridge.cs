/*
 * Internal contract to register a test device and set a URL prefix.
 */
namespace AudienceNetwork
{
  internal interface IAdSettingsBridge
  {
    void addTestDevice(string deviceID);
    void setUrlPrefix(string urlPrefix);
  }
}
