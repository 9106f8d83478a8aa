/*
 * Resolves assemblies the runtime cannot find by loading them from resources embedded in the
 * running assembly. Attach hooks ResolveAssembly into the current AppDomain's AssemblyResolve
 * event once. Each request first reuses an already loaded assembly with the same simple name and
 * culture. Otherwise the lowercase name, prefixed with the culture name for satellite assemblies,
 * is mapped to a resource, inflated and loaded, with symbols when a symbol entry exists. Names
 * that fail are remembered in a lock-guarded cache, so later requests for them return null at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;

namespace Costura
{
	internal static class AssemblyLoader
	{
		/// <summary>
		/// Guards nullCache, because resolve callbacks can arrive on several threads at once.
		/// </summary>
		static object nullCacheLock = new object();

		/// <summary>
		/// Keyed by the full requested name string (e.Name), not by the parsed simple name.
		/// </summary>
		static Dictionary<string, bool> nullCache = new Dictionary<string, bool>();

		/// <summary>
		/// Maps lookup keys (lowercase simple name, optionally culture-prefixed) to manifest
		/// resource names; filled by the static constructor.
		/// </summary>
		static Dictionary<string, string> assemblyNames = new Dictionary<string, string>();

		static Dictionary<string, string> symbolNames = new Dictionary<string, string>();

		/// <summary>
		/// 0 until Attach runs, then 1; it is changed only through Interlocked.Exchange.
		/// </summary>
		static int isAttached;

		/// <summary>
		/// A null culture and the neutral culture both map to the empty string, so they compare
		/// equal in ReadExistingAssembly.
		/// </summary>
		static string CultureToString(CultureInfo culture)
		{
			if (culture == null)
			{
				return "";
			}
			return culture.Name;
		}

		/// <summary>
		/// Matches only on simple name and culture name, ignoring case; version and public key
		/// token are not compared, so any loaded version is returned.
		/// </summary>
		static Assembly ReadExistingAssembly(AssemblyName name)
		{
			var assemblies = AppDomain.CurrentDomain.GetAssemblies();

			foreach (var assembly in assemblies)
			{
			    var assemblyName = assembly.GetName();

			    if (!string.Equals(assemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase))
			    {
			        continue;
			    }

			    if (!string.Equals(CultureToString(assemblyName.CultureInfo), CultureToString(name.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
			    {
			        continue;
			    }

			    return assembly;
			}

			return null;
		}

		/// <summary>
		/// Copies in 80 KB chunks until Read reports 0 bytes, meaning the end of the source.
		/// </summary>
		static void CopyTo(Stream source, Stream destination)
		{
			var buffer = new byte[8192 * 10];
			int count;
			while ((count = source.Read(buffer, 0, buffer.Length)) != 0)
			{
				destination.Write(buffer, 0, count);
			}
		}

		/// <summary>
		/// Resource names ending in ".compressed" are inflated with DeflateStream into a
		/// MemoryStream. That stream is rewound to position 0 so the caller reads from the start,
		/// and the resource stream is disposed before returning. Other names are returned as the
		/// raw resource stream.
		/// </summary>
		static Stream LoadStream(string fullName)
		{
			var executingAssembly = Assembly.GetExecutingAssembly();
			if (fullName.EndsWith(".compressed"))
			{
				using (var stream = executingAssembly.GetManifestResourceStream(fullName))
				using (var compressStream = new DeflateStream(stream, CompressionMode.Decompress))
				{
					var memStream = new MemoryStream();
					CopyTo(compressStream, memStream);
					memStream.Position = 0;
					return memStream;
				}
			}

	        return executingAssembly.GetManifestResourceStream(fullName);
		}

		static Stream LoadStream(Dictionary<string, string> resourceNames, string name)
		{
			if (resourceNames.TryGetValue(name, out string resourceName))
			{
				return LoadStream(resourceName);
			}
			return null;
		}

		/// <summary>
		/// Sizes the buffer from stream.Length, so the stream must report its length, as the
		/// MemoryStream from LoadStream does.
		/// </summary>
		static byte[] ReadStream(Stream stream)
		{
			var buffer = new byte[(int) stream.Length];
			stream.Read(buffer, 0, buffer.Length);
			return buffer;
		}

		static Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
		{
			// For example, a request for "Log4Net" with a neutral culture uses key "log4net", and
			// one with culture fr-FR uses "fr-FR.log4net"; the culture part keeps its case.
			var assemblyName = requestedAssemblyName.Name.ToLowerInvariant();
			if (requestedAssemblyName.CultureInfo != null && !string.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
			{
				assemblyName = requestedAssemblyName.CultureInfo.Name + "." + assemblyName;
			}
			byte[] assemblyData;
			using (var stream = LoadStream(assemblyNames, assemblyName))
			{
				if (stream == null)
				{
					return null;
				}

				assemblyData = ReadStream(stream);
			}
			using (var stream = LoadStream(symbolNames, assemblyName))
			{
				if (stream != null)
				{
					var symbolData = ReadStream(stream);
					return Assembly.Load(assemblyData, symbolData);
				}
			}
			return Assembly.Load(assemblyData);
		}

		/// <summary>
		/// Order matters: the failure cache is checked first, then loaded assemblies, and only then
		/// embedded resources.
		/// </summary>
		public static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
		{
			lock (nullCacheLock)
			{
				if (nullCache.ContainsKey(e.Name))
				{
					return null;
				}
			}
			var name = new AssemblyName(e.Name);
			var existing = ReadExistingAssembly(name);
			if (existing != null)
			{
				return existing;
			}

			var assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, name);
			if (assembly == null)
			{
				lock (nullCacheLock)
				{
					nullCache[e.Name] = true;
				}

				// Retargetable names fall back to a normal Assembly.Load after being cached as
				// failures, so only this first request tries it.
				if ((name.Flags & AssemblyNameFlags.Retargetable) != 0)
				{
					assembly = Assembly.Load(name);
				}
			}

			return assembly;
		}

		/// <summary>
		/// Registers the four embedded libraries under their lowercase simple names; only these
		/// names can be served from resources.
		/// </summary>
		static AssemblyLoader()
		{
			assemblyNames.Add("costura", "costura.costura.dll.compressed");
			assemblyNames.Add("log4net", "costura.log4net.dll.compressed");
			assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.compressed");
			assemblyNames.Add("system.web.razor", "costura.system.web.razor.dll.compressed");
		}

		public static void Attach()
		{
			// The atomic swap ensures the handler is added only once, even when Attach is called
			// repeatedly or concurrently.
			if (Interlocked.Exchange(ref isAttached, 1) == 1)
			{
				return;
			}
			AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
		}
	}
}
