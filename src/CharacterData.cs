using LitJson;

namespace DataTable
{
    /// <summary>
    /// One level of a hero: three skill slots (0 for an empty one) and each skill's value.
    /// </summary>
    public class CharacterData
    {
        public int[] skill = new int[3];
        public float[] pos = new float[3];

        public CharacterData(JsonData jsonData)
        {
            for (int i = 0; i < 3; i++)
            {
                skill[i] = (int)jsonData["skill"][i];
                JsonData value = jsonData["pos"][i];
                pos[i] = value.IsInt ? (int)value : (float)(double)value;
            }
        }
    }
}
