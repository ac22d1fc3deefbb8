// Stand-in for Easy Save 2 (ES2): Save<T>, Load<T> and Exists on tagged values kept in one file under Application.persistentDataPath.
using ES2Internal;

public class ES2
{
	public static void Save<T>(T param, string identifier) => ES2File.Set(identifier, ES2Format.Write(param));

	public static T Load<T>(string identifier) => (T)ES2Format.Read(ES2File.Get(identifier), typeof(T));

	public static bool Exists(string identifier) => ES2File.Has(identifier);
}
