/*
 * Declares a callback type that maps one string to another string.
 */
namespace CityGMLController
{
    public delegate string getTranslationDelegate(string s);
}
