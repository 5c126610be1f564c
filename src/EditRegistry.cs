/*
 * Reads, writes and deletes string values under subkeys of the current user's registry hive. Each
 * method opens the subkey itself and closes it before returning, so no handle is kept between
 * calls. A write creates a missing subkey, while a read returns null and a delete does nothing
 * when the subkey is absent.
 */
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;

namespace MyelvoTor
{
	class EditRegistry
	{
		/// <summary>
		/// HKEY_CURRENT_USER$B$KJd$$9g$o$;(B
		/// </summary>
		public static bool IsKeyExist( string key )
		{
			// OpenSubKey returns null for a missing key, and that null is the whole test; a key
			// that did open is closed straight away.
			RegistryKey subKey_CurrentUser = Registry.CurrentUser.OpenSubKey( key );
			bool exist = subKey_CurrentUser != null;
			if( exist ){ subKey_CurrentUser.Close(); }
			return exist;
		}

		/// <summary>
		/// $B8=JQ98$N%G%#%l%/%H%j$K9WL\(B $B$G_T@_WH@_J8H@Uj{}_Lf@_Tp66$r=q$-9~$`(B  : $B%Q%9(B $BL>A0(B $B%G!<%?(B
		/// @date 2008.10.09
		/// </summary>
		public static void WriteKey( string subkey, string key, string value )
		{
			// This first open is read-only and only checks whether the subkey exists; SetValue
			// needs a writable key, so an existing subkey is closed and opened again with write
			// access.
			RegistryKey writeKey_CurrentUser = Registry.CurrentUser.OpenSubKey( subkey );
			if( writeKey_CurrentUser != null ){	// $B$"$l$P(B
				writeKey_CurrentUser.Close();
				writeKey_CurrentUser = Registry.CurrentUser.OpenSubKey( subkey, true );
			}
			else{		// $B$J$+$C$?$i:n$k(B
				// CreateSubKey makes the subkey, with any missing parents, and returns it already
				// writable.
				writeKey_CurrentUser = Registry.CurrentUser.CreateSubKey( subkey );
			}
			Debug.Assert( writeKey_CurrentUser != null );
			writeKey_CurrentUser.SetValue( key, value );
			writeKey_CurrentUser.Close();
		}

		/// <summary>
		/// $B%l%8%9%H%j%-!<;XDj!"$=$NCM$rJV$9(B
		/// @date 2009.10.05 // RouteSearchServer $B$+$iN.MQ(B
		/// </summary>
		public static string ReadKey( string subkey, string key )
		{
			RegistryKey readKey_CurrentUser = Registry.CurrentUser.OpenSubKey( subkey );
			if( readKey_CurrentUser != null ){	// $B$"$l$P(B
				readKey_CurrentUser.Close();
			}
			else{		//$B$J$+$C$?$i:n$k(B $B$JJV$7$F$*$7$^$$$KNc30$K$J$k$N$G%i%$%5%/$H$j$"$($:(B0$B$rJV$9(B
				// A missing subkey gives the same null as a missing value, so callers cannot tell
				// the two cases apart.
				return null;
			}
			readKey_CurrentUser = Registry.CurrentUser.OpenSubKey( subkey );
			Debug.Assert( readKey_CurrentUser != null );
			string data = (string)readKey_CurrentUser.GetValue( key );
			if( data == null ){ readKey_CurrentUser.Close(); return null; }
			readKey_CurrentUser.Close();
			return data;
		}

		/// <summary>
		/// $B%l%8%9%H%j(B $B%-!<$N:o=|(B
		/// @date 2011.10.21 save param
		/// </summary>
		public static void DeleteKey( string subkey, string key )
		{
			RegistryKey delKey_CurrentUser = Registry.CurrentUser.OpenSubKey( subkey );
			// A missing subkey or value is silently ignored.
			if( delKey_CurrentUser != null ){
				delKey_CurrentUser.Close();
				// DeleteValue needs write access, so the read-only probe is closed and the subkey
				// is opened again as writable.
				delKey_CurrentUser = Registry.CurrentUser.OpenSubKey( subkey, true );
				Debug.Assert( delKey_CurrentUser != null );
				delKey_CurrentUser.DeleteValue( key, false );
				delKey_CurrentUser.Close();
			}
		}
	}

}
