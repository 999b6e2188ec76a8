using System.Collections;
using System.Threading;

namespace Evdania.Business.Framework {
	/// <summary>
	/// Diese Klasse stellt einen Singleton-Wrapper um eine
	/// Systemobjectregistrationsverwaltung um diese
	/// eindeutig im selben Programmkontext zu halten
	/// </summary>
    /// <typeparam name="SE">System Entity</typeparam>
	public sealed class EvdaniaSystemStore<SE> {
		/// <summary>
		/// Private Registrationsklasse für Systemobjecte
		/// </summary>
		private static Hashtable systemRegister = null;

        /// <summary>
		/// Privater Konstruktur um einen globalen Zugriff auf diese
		/// Klasse zu erzwingen und eine mehrfach Instanziierung zu
		/// unterbinden
		/// </summary>
        private EvdaniaSystemStore(){
        }
		/// <summary>
		/// Verschachtelte Klasse um die Instanziierung von EvdaniaSystemStore
		/// Thread-sicher zu machen
		/// </summary>
		private class Nested{
			/// <summary>
			/// Created in the static constructor of Nested, so the instance comes into being on the
			/// first read of Instance and never before.
			/// </summary>
			internal static readonly EvdaniaSystemStore<SE> systemStore;

			/// <summary>
			/// This constructor also creates systemRegister. Until Instance has been read once,
			/// systemRegister stays null. The instance methods can only be reached through
			/// Instance, so they always see it set.
			/// </summary>
			static Nested() {
				systemStore = new EvdaniaSystemStore<SE>();
				// systemRegister is a static field of a generic class, so each SE type argument
				// gets its own separate register.
				systemRegister = Hashtable.Synchronized(new System.Collections.Hashtable());
			}
		}

		/// <summary>
		/// Wenn eine Instanz von EvdaniaSystemStore in der Beispielanwendung
		/// benötigt wird, so ist das globale System-Verzeichnis
		/// EvdaniaSystemStore.Instance zu verwenden.
		/// </summary>
		public static EvdaniaSystemStore<SE> Instance {
			get {
				// Nested's static initialisation already runs only once per SE, whether or not
				// this lock is held.
				lock(lockObj){
					return Nested.systemStore;
				}
			}
		}
		
		// Object-- für lock():
		private static readonly object lockObj = new object();

		/// <summary>
		/// Liefert das über den Keycode "key" registrierte System
		/// </summary>
		/// <param name="key">Eindeutiger EvdaniaSystem object key, 
		/// zurückgeliefert von RegisterEvdaniaSystem(...)</param>
		/// <returns>Registriertes Systemobject des Typs SE oder
		/// null bei unbekannten key</returns>
		public SE GetEvdaniaSystem(int key){
			// The lock on SyncRoot keeps the ContainsKey check and the read together, so a
			// concurrent Remove cannot slip in between them.
			lock(systemRegister.SyncRoot){
				if( systemRegister.ContainsKey(key) ){
					return (SE)systemRegister[key];
				}
				// For a reference type SE this is null. For a value type it is that type's default
				// value.
				return default(SE);
			}
		}
		
		/// <summary>
		/// Liefert den Systemschlüssel des registrierten Systemobjects "system"
		/// </summary>
		/// <param name="system">Das registrierte Systemobject</param>
		/// <returns>Key für das Systemobject oder -1 wenn das 
		/// System nicht bekannt ist</returns>

		public int GetKeyEvdaniaSystem(SE system){
			int resVal = -1;
			lock(systemRegister.SyncRoot){
				// The key is found by a linear scan, so the cost grows with the number of
				// registered objects. The first entry whose value Equals the given object wins.
				foreach( DictionaryEntry entry in systemRegister){
					if( ((SE)entry.Value).Equals(system) ){
						return (int)entry.Key;
					}
				}
			}
			// Reached only when no entry matched.
			return resVal;
		}
		
		/// <summary>
		/// Registriert ein Systemobject, in der Regel kein System, sondern eine Komponente
		/// </summary>
		/// <param name="systemObject">Systemobject</param>
		/// <returns>Registrationsschlüssel für das System</returns>
		public int RegisterEvdaniaSystem(SE systemObject){
			// The key starts at the object's hash code. Registering the same object again yields the
			// same key.
			int key = systemObject.GetHashCode();
			lock(systemRegister.SyncRoot){
				// If the key is held by an equal object, that key is returned. If it is held by a
				// different object, the next free key is used instead.
				while( systemRegister.ContainsKey(key) ){
					if( ((SE)systemRegister[key]).Equals(systemObject) ){
						return key;
					}
					key = unchecked(key + 1);
					if( key == -1 ){
						key = 0;
					}
				}
				systemRegister.Add(key, systemObject);
			}
			return key;
		}
		
		/// <summary>
		/// Löscht die Registration des Systemobjects über den eindeutigen
		/// key-Schlüssel
		/// </summary>
		/// <param name="key"></param>
		public void UnRegisterEvdaniaSystem(int key){
			// Unknown keys are ignored, so removing an entry twice does nothing.
			lock(systemRegister.SyncRoot){
				if( systemRegister.ContainsKey(key) ){
					systemRegister.Remove(key);
				}
			}
		}
	}
}
