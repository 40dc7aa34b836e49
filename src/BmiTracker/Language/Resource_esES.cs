/*
 * Spanish text for every Phrase member, returned by one switch with a case for each member. Helper
 * creates it for any culture whose language is Spanish and forwards its GetText calls here. A
 * value with no case, such as an integer cast to Phrase outside the declared members, falls
 * through to the exception after the switch.
 */
using System;

namespace BmiTracker.Language
{
    class Resource_esES : Helper.Resource
    {
        /// <summary>
        /// Each case returns at once, so the switch needs no breaks, and the throw below runs only
        /// when no case matched.
        /// </summary>
        public override string GetText(Helper.Phrase phrase)
        {
            switch (phrase)
            {
                // The trial title repeats the main title with a suffix; the two are separate
                // literals, so a change to the name has to be made in both.
                case Helper.Phrase.APP_TITLE: return "IMC Vigía";
                case Helper.Phrase.APP_TITLE_TRIAL: return "IMC Vigía - Versión de prueba";

                //general
                case Helper.Phrase.BUY_APP: return "comprar IMC Vigía";
                // The pair of CRLFs leaves a blank line between the two sentences; the count of 7
                // is literal text here, not read from any value.
                case Helper.Phrase.TRIAL_DESCRIPTION: return "Sólo 7 pesajes permitido en la versión de prueba.\r\n\r\n¿Quiere comprar la versión completa?";
                case Helper.Phrase.BMI: return "IMC";
                case Helper.Phrase.BMI_PRIME: return "IMC Primer";
                case Helper.Phrase.ABOUT: return "Acerca";
                case Helper.Phrase.REVIEW: return "Opinar";
                case Helper.Phrase.VERSION: return "Versión";
                // The CRLF splits the description over two lines.
                case Helper.Phrase.SETUP_DESCRIPTION: return "Configurar la aplicación\r\npara el primer uso.";
                case Helper.Phrase.SETUP: return "Configuración";
                case Helper.Phrase.SETTINGS: return "Configuracíon";
                case Helper.Phrase.SETTINGS_SHORT: return "Config.";
                case Helper.Phrase.HEIGHT: return "Estatura";
                case Helper.Phrase.WEIGHT: return "Peso";
                case Helper.Phrase.WEIGHT_DESCRIPTION: return "Registrar el peso";
                case Helper.Phrase.ADD: return "Añadir";
                case Helper.Phrase.LAST_ENTRY: return "Última entrada";
                case Helper.Phrase.OVERWRITE_DATA_FOR_THIS_DATE: return "Los datos existentes en esta fecha será sobreescrito.";
                case Helper.Phrase.DATE: return "Fecha";
                case Helper.Phrase.HISTORY: return "Historia";
                case Helper.Phrase.DELETE_DESCRIPTION: return "Pulse y mantenga un pesaje para eliminarlo.";
                case Helper.Phrase.GRAPH: return "Gráfico";
                case Helper.Phrase.CATEGORY_TITLE: return "Clasificación";
                case Helper.Phrase.CATEGORY: return "Clasificación";
                case Helper.Phrase.NOT_ENOUGH_DATA_TO_SHOW_GRAPH: return "No hay datos suficientes para mostrar el gráfico.";
                case Helper.Phrase.CALCULATOR: return "Calculadora";
                case Helper.Phrase.OK: return "Aceptar";
                case Helper.Phrase.SAVE: return "Guardar";
                case Helper.Phrase.DELETE: return "Eliminar";
                case Helper.Phrase.CANCEL: return "Cancelar";
                case Helper.Phrase.UNITS: return "Unidades";
                case Helper.Phrase.UNITS_METRIC: return "Métrico";
                case Helper.Phrase.UNITS_POUNDS: return "Libras";
                // The singular and plural abbreviations share the same text, but both Phrase
                // members exist, so each still needs its own case.
                case Helper.Phrase.UNITS_POUND_SHORT: return "lb";
                case Helper.Phrase.UNITS_POUNDS_SHORT: return "lb";
                // Kept as the English unit name; the short form below uses the st abbreviation.
                case Helper.Phrase.UNITS_STONES: return "Stones";
                case Helper.Phrase.UNITS_STONES_SHORT: return "st";
                case Helper.Phrase.UNITS_KILOGRAMS: return "Kilogramos";
                case Helper.Phrase.UNITS_KILOGRAMS_SHORT: return "kg";
                case Helper.Phrase.UNITS_METRES: return "Metros";
                case Helper.Phrase.UNITS_CENTIMETRES: return "Centímetros";
                case Helper.Phrase.UNITS_CENTIMETRES_SHORT: return "cm";
                case Helper.Phrase.UNITS_FEET: return "Pies";
                case Helper.Phrase.UNITS_INCHES: return "Pulgadas";
                case Helper.Phrase.ARE_YOU_SURE: return "¿Estás seguro?";
                case Helper.Phrase.DELETE_ALL_DATA: return "Se van a eliminar todos los datos para esta aplicación.";

                // Eight category labels, one for each BMI_ member of Phrase, in the order the enum
                // declares them.
                case Helper.Phrase.BMI_LT16: return "Delgadez severa";
                case Helper.Phrase.BMI_GE16_LT17: return "Delgadez moderada";
                case Helper.Phrase.BMI_GE17_LT185: return "Delgadez aceptable";
                case Helper.Phrase.BMI_GE185_LT25: return "Normal";
                case Helper.Phrase.BMI_GE25_LT30: return "Sobrepeso";
                case Helper.Phrase.BMI_GE30_LT35: return "Obeso tipo I";
                case Helper.Phrase.BMI_GE35_LT40: return "Obeso tipo II";
                case Helper.Phrase.BMI_GE40: return "Obeso tipo III";
                case Helper.Phrase.STATISTICS: return "Estadísticas";
            }

            // Reached only for a value without a case; the phrase is appended through its
            // ToString, which gives the member name or, for an undeclared value, its number.
            throw new Exception("Frase que no se encuentran: " + phrase);
        }
    }
}
