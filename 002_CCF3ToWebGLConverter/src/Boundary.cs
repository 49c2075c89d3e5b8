/*
 * Keeps two boundary strings and moves them to and from an indented JSON file with
 * Newtonsoft.Json: the path constructor reads one back and Save writes it out.
 */
using System.IO;
using Newtonsoft.Json;

namespace CCF3ToWebGLConverter
{
    public class Boundary
    {
        string boundaryWithinoutExternalTerrain;
        string boundaryWithinExternalTerrain;

        /// <summary>
        /// Serialization uses the public property names, ModelBoundary and ModelBoundaryInner, as
        /// the JSON keys; the private fields are not written directly.
        /// </summary>
        public string ModelBoundary
        {
            get
            {
                return boundaryWithinoutExternalTerrain;
            }
            set
            {
                boundaryWithinoutExternalTerrain = value;
            }
        }
        public string ModelBoundaryInner
        {
            get
            {
                return boundaryWithinExternalTerrain;
            }
            set
            {
                boundaryWithinExternalTerrain = value;
            }
        }

        /// <summary>
        /// JsonConvert uses this constructor to build the temporary instance during
        /// deserialization.
        /// </summary>
        public Boundary()
        {

        }
        public Boundary(string strPath)
        {
            var input = File.ReadAllText(strPath);
            // The object cannot deserialize into itself, so it copies both properties from a
            // temporary instance.
            Boundary deserialized = JsonConvert.DeserializeObject<Boundary>(input);
            this.ModelBoundary = deserialized.ModelBoundary;
            this.ModelBoundaryInner = deserialized.ModelBoundaryInner;
        }

        public void Save(string strPath)
        {
            string json = JsonConvert.SerializeObject(this, Formatting.Indented);
            string directory = Path.GetDirectoryName(strPath);
            // A bare file name gives an empty directory, so nothing is created and the file goes
            // to the current directory.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            File.WriteAllText(strPath, json);
        }
    }
}
