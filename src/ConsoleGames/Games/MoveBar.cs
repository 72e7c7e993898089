/*
 * Builds the breakout bar as a string of repeated characters, plus a second string of the same
 * shape used to overwrite it. CreateBar and CreateBarDelete must run first, or BarStructure and
 * DeleteBarStructure return null.
 */
using System.Text;
namespace ConsoleGames.Games
{
    public class MoveBar // breakout
    {
        public char BarStructureElement = '-';
        public int LengthOfBar = 8;
        public string Bar;
        public string BarDelete;
        /// <summary>
        /// Repeats the given character LengthOfBar times, so ('-', 8) gives "--------". The
        /// parameters hide the fields of the same name, so only the passed values are used.
        /// </summary>
        public void CreateBar(char BarStructureElement, int LengthOfBar)
        {
           
           var buffer = new StringBuilder();
            for (int i = 0; i < LengthOfBar; i++)
            {
                buffer.Append(BarStructureElement);
            }
            
           this.Bar = buffer.ToString();
            
        }
        public void CreateBarDelete(char BarStructureElement, int LengthOfBar)
        {

            var buffer = new StringBuilder();
            for (int i = 0; i < LengthOfBar; i++)
            {
                buffer.Append(BarStructureElement);
            }
            this.BarDelete = buffer.ToString();


        }
        public string BarStructure()
        {
            return this.Bar;

        }
        public string DeleteBarStructure()
        {
            return this.BarDelete;
        }


    }
}
