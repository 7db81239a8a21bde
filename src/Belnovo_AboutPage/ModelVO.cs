/*
 * Empty class holding no data; only a parameterless constructor is declared.
 */
using System.Web;
namespace evreTra.Belnovo_AboutPage
{
    public class ModelVO
    {
        public ModelVO()
        {
        }
    }
}
