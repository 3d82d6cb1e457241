/*
 * Language indexes 0 to 8, with k_language_count equal to 9 as the count and -1 meaning invalid.
 */
namespace Mutation.Halo.Cache
{
	public enum language
	{
		_language_invalid = -1,
		_language_english,
		_language_japanese,
		_language_german,
		_language_french,
		_language_spanish,
		_language_italian,
		_language_korean,
		_language_chinese,
		_language_portuguese,
		k_language_count
	}
}
