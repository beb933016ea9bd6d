/*
 * Serializable base for model types, holding a string identifier set at construction and exposed
 * read-only.
 */
namespace Obledor.Backup.Model {
    using System;
    
    [Serializable()]
    public abstract class ModelObject {
        private string myID;
        
        public ModelObject(string anID) {
            this.myID = anID;
        }
        
        public string ID {
            get {
                return this.myID;
            }
        }
    }
}
