/*
 * Holds three unsigned ids (SddEntity, LayerIndex, ModelID) and compares two records field by
 * field; Result3DItem.Info builds one from native result memory.
 */
namespace RalteTec.Scene3D {
    using System.Runtime.InteropServices;
    
    public class ModelInfo {
        public uint SddEntity;
        public uint LayerIndex;
        public uint ModelID;
        public ModelInfo(uint entityID, uint layIndex, uint modelID) {
            this.SddEntity = entityID;
            this.LayerIndex = layIndex;
            this.ModelID = modelID;
        }
        /// <summary>
        /// All three ids start at zero.
        /// </summary>
        public ModelInfo() {
            this.SddEntity = 0;
            this.LayerIndex = 0;
            this.ModelID = 0;
        }
        /// <summary>
        /// This is an ordinary method called by name, not an operator overload, so == on two
        /// ModelInfo objects still compares references. geom must be non-null, and the result is
        /// true only when all three ids match.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Equality(ModelInfo geom) {
            bool bool1;
            if (((this.SddEntity == geom.SddEntity) 
                        && ((this.LayerIndex == geom.LayerIndex) 
                        && (this.ModelID == geom.ModelID)))) {
                bool1 = true;
            } else {
                bool1 = false;
            }
            return bool1;
        }
    }
}
