/*
 * Holds one table name, field name and type triple, which General.TestFieldsInTable checks.
 */
namespace MercatorGarvenex.Protected
{
    internal class FieldInTable
    {
        internal string Table;
        internal string Field;
        /// <summary>
        /// TestFieldsInTable reads only Table and Field.
        /// </summary>
        internal string Type;

        public FieldInTable(string table, string field, string type)
        {
            Table = table;
            Field = field;
            Type = type;
        }
    }
}
