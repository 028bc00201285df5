namespace HorarioUtils
{
    /// <summary>
    /// Días de clase, de lunes (1) a sábado (6), como los numera ProfesoresMateriasHorario.dias.
    /// </summary>
    public enum Dias
    {
        Lunes = 1,
        Martes = 2,
        Miercoles = 3,
        Jueves = 4,
        Viernes = 5,
        Sabado = 6
    }

    public static class DiaDisplay
    {
        private static readonly string[] Abreviaturas = { "", "Lu", "Ma", "Mi", "Ju", "Vi", "Sa" };

        public static string NombreAbreviadoDia(Dias dia)
        {
            return Abreviaturas[(int)dia];
        }

        // El día como lo guarda la base de datos: "1" el lunes ... "6" el sábado.
        public static string RegresarNombreDiaBase(Dias dia)
        {
            return ((int)dia).ToString();
        }
    }
}
