/*
 * Turns captured minutiae records into a compact five-bytes-per-minutia form and back again.
 * ConsolidarTemplates sends each record through ConformarTemplate, which reads the minutiae,
 * rescales their coordinates, sorts them by Y and then by X, and puts a two-byte length in front.
 * It joins the pieces and encodes them as Base64. DividirTemplates goes the other way on raw
 * bytes, so a string from ConsolidarTemplates must be decoded from Base64 first. It takes off one
 * length-prefixed piece at a time and wraps each in a fixed header. The minutiae lists are
 * one-based Microsoft.VisualBasic.Collection objects holding boxed MinuciasISOCardNormal values,
 * and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

namespace VELVEVEL
{
    public class ISO
    {
        /// <summary>
        /// Coordinates are multiplied by this going to the compact form and divided by it coming
        /// back, so values of record scale grow about five times in the compact form.
        /// </summary>
        private const double PIXEL_2_MM = 5.08; //asumiendo que es para ampliacion por 500 o resolucion de 500 DPI

        /// <summary>
        /// X and Y hold the rescaled coordinates and are used only as sort keys. Dato1 to Dato5 are
        /// the five bytes that are written out.
        /// </summary>
        private struct MinuciasISOCardNormal
        {
            public int X;
            public int Y;
            public byte Dato1;
            public byte Dato2;
            public byte Dato3;
            public byte Dato4;
            public byte Dato5;
        }

        /// <summary>
        /// Dado una coleccion de templates los consolida en uno solo y lo convierte a una cadena en Base 64
        /// </summary>
        /// <param name="ColeccionTemplates"></param>
        /// <returns></returns>
        public string ConsolidarTemplates(Microsoft.VisualBasic.Collection ColeccionTemplates)
        {
            int i;
            int ContadorBytes = 0;
            byte[] templateConsolidado = new byte[0];
            byte[] tempISOCard;

            // An empty collection gives an empty string, not the Base64 of an empty array.
            if (ColeccionTemplates.Count == 0)
                return string.Empty;

            // The Collection is one-based, so the loop runs from 1 to Count. Every item must be a
            // byte[] or the cast throws InvalidCastException.
            for (i = 1; i <= ColeccionTemplates.Count; i++)
            {
                tempISOCard = ConformarTemplate((byte[])ColeccionTemplates[i]);

                // Resize keeps the old contents while growing the buffer by the size of the new
                // piece. The Array.Copy below then fills the tail.
                System.Array.Resize(ref templateConsolidado, templateConsolidado.Length + tempISOCard.Length);

                System.Array.Copy(tempISOCard, 0, templateConsolidado, ContadorBytes, tempISOCard.Length);
                // The offset for the next piece equals the total written so far. For example, two
                // pieces of 52 bytes each put the second at offset 52, and the buffer ends at 104
                // bytes.
                ContadorBytes = checked(templateConsolidado.Length);
            }

            return Convert.ToBase64String(templateConsolidado);
        }

        /// <summary>
        /// Dado un template retorna un templaet con el mismo formato pero con 2 bytes iniciales indicando el tamanio del mismo valga la
        /// redundancia.
        /// </summary>
        /// <param name="Template"></param>
        /// <returns></returns>
        private byte[] ConformarTemplate(byte[] Template)
        {
            byte[] templateISOCard;
            byte[] tempLongitud;
            byte[] templateResultado;

            // The compact body holds five bytes per minutia, with at most 60 minutiae, so its
            // length is at most 300 bytes and always fits in the two-byte prefix.
            templateISOCard = Convert_ISORecord2ISOCard(Template);

            tempLongitud = LongitudTemplate(templateISOCard);

            // The array is two bytes longer than the body: the prefix comes first and the body
            // starts at offset 2.
            templateResultado = new byte[templateISOCard.Length + 2];

            System.Array.Copy(tempLongitud, templateResultado, 2);

            System.Array.Copy(templateISOCard, 0, templateResultado, 2, templateISOCard.Length);

            return templateResultado;
        }

        /// <summary>
        /// Realiza la convesion desde el minucias en formato ISORecord al formato ISOCar
        /// </summary>
        /// <param name="Template"></param>
        /// <returns></returns>
        private byte[] Convert_ISORecord2ISOCard(byte[] Template)
        {
            MinuciasISOCardNormal minucia;

            byte[] minuciasISORecord;
            byte[] templateISOCard;
            byte[] Dedo = new byte[1];
            byte[] cargaUtil;
            byte[] cargaUtilOrdenada;

            // Byte 27 of the input record is read as the minutia count, and the six-byte minutiae
            // are taken to start at offset 28.
            System.Array.Copy(Template, 27, Dedo, 0, 1);

            int conteoMinucias = Dedo[0];

            // Only the first 60 minutiae are kept. For example, a count byte of 75 reads 360 bytes
            // from offset 28 and gives a 300-byte result. An input shorter than 28 plus six times
            // the count makes Array.Copy throw ArgumentException.
            if (conteoMinucias > 60) conteoMinucias = 60;

            int lenTemplateISORecordOrdenado = checked(conteoMinucias * 6);
            int lenCargaUtil = checked(conteoMinucias * 5);

            // minuciasISORecord receives the raw six-byte groups and templateISOCard receives the
            // five-byte output.
            minuciasISORecord = new byte[lenTemplateISORecordOrdenado];
            templateISOCard = new byte[lenCargaUtil];

            //Organizo el template que entrega el hardware de 6 bytes por minucia
            //a minucia y que quepa en el formato de 5 bytes por minucia
            System.Array.Copy(Template, 28, minuciasISORecord, 0, lenTemplateISORecordOrdenado);

            cargaUtilOrdenada = new byte[0];
            cargaUtil = new byte[5]; //es el tamanio de la carga util por cada array
            Collection ColeccionMinucias = new Collection();
            int i;
            int farray;
            int CantidadMinucias = checked(conteoMinucias - 1);

            // Only the first five bytes of each six-byte group are used, so the sixth byte of
            // every minutia is dropped.
            for (i = 0; (i <= CantidadMinucias); i++)
            {
                farray = checked(i * 6); //es el tamanios de minucia por array
                System.Array.Copy(minuciasISORecord, farray, cargaUtil, 0, 5);

                // The cargaUtil buffer is reused on every pass. This works because HallarMinucia
                // receives the bytes by value and stores copies in the struct.
                ColeccionMinucias.Add(HallarMinucia(cargaUtil[0], cargaUtil[1], cargaUtil[2], cargaUtil[3], cargaUtil[4]), null, null, null);
            }

            // The sort must come before the bytes are written out, because the output order is the
            // sorted order.
            ColeccionMinucias = Ordenamiento_YX(ColeccionMinucias);

            int CantidadMinucias2 = 1;
            int CountMinucias = ColeccionMinucias.Count;
            int j;
            for (j = CantidadMinucias2; j <= CountMinucias; j++)
            {
                farray = checked((j - 1) * 5);
                // Casting to the nullable struct unboxes the item. A null item would become a
                // default minutia.
                minucia = (MinuciasISOCardNormal?)ColeccionMinucias[j] ?? default(MinuciasISOCardNormal);
                cargaUtil[0] = minucia.Dato1;
                cargaUtil[1] = minucia.Dato2;
                cargaUtil[2] = minucia.Dato3;
                cargaUtil[3] = minucia.Dato4;
                cargaUtil[4] = minucia.Dato5;

                // Each sorted minutia goes to slot (j - 1) * 5, so the first Collection item lands
                // at offset 0.
                System.Array.Copy(cargaUtil, 0, templateISOCard, farray, 5);
            }

            ColeccionMinucias.Clear();
            ColeccionMinucias = null;

            return templateISOCard;
        }

        /// <summary>
        /// Devuelve la minucia convertida al formato ISO Card junto con sus coordenadas
        /// </summary>
        /// <param name="Dato1"></param>
        /// <param name="Dato2"></param>
        /// <param name="Dato3"></param>
        /// <param name="Dato4"></param>
        /// <param name="Dato5"></param>
        /// <returns></returns>
        private MinuciasISOCardNormal HallarMinucia(byte Dato1, byte Dato2, byte Dato3, byte Dato4, byte Dato5)
        {
            MinuciasISOCardNormal minucia = new MinuciasISOCardNormal();
            int X = default(int);
            int Y = default(int);

            // ConvertMinucia_ISORecord2ISOCard rewrites the byte parameters in place and also
            // returns the scaled coordinates through X and Y. Both are copied into the struct so
            // the sort can use them.
            this.ConvertMinucia_ISORecord2ISOCard(ref X, ref Y, ref Dato1, ref Dato2, ref Dato3, ref Dato4, ref Dato5);

            minucia.X = X;
            minucia.Y = Y;
            minucia.Dato1 = Dato1;
            minucia.Dato2 = Dato2;
            minucia.Dato3 = Dato3;
            minucia.Dato4 = Dato4;
            minucia.Dato5 = Dato5;

            return minucia;
        }

        private void ConvertMinucia_ISORecord2ISOCard(ref int X, ref int Y, ref byte Dato1, ref byte Dato2, ref byte Dato3, ref byte Dato4, ref byte Dato5)
        {
            byte XMayor;
            byte XMenor;
            byte YMayor;
            byte YMenor;

            // The top two bits of the first byte are set aside and put back unchanged after the
            // coordinate is rewritten. Only the low six bits of the first and third bytes count as
            // high coordinate bits. The fifth byte is never touched.
            byte tempDato1 = checked((byte)(Dato1 & 0xc0));
            XMayor = checked((byte)(Dato1 & 0x3f));
            XMenor = Dato2;
            YMayor = checked((byte)(Dato3 & 0x3f));
            YMenor = Dato4;

            // Each coordinate is 14 bits, made from six high bits and one full low byte. For
            // example, Dato1 = 0x40 and Dato2 = 200 give X = 200, which scales to 1016.
            X = (int)unchecked(XMayor * 0x100 + XMenor);
            X = this.Convert_coorISORecord2ISOCard(X);
            Y = (int)unchecked(YMayor * 0x100 + YMenor);
            Y = this.Convert_coorISORecord2ISOCard(Y);

            // The scaled value is split back into bytes: 1016 gives a high byte of 3 and a low
            // byte of 248. A scaled coordinate of 65536 or more makes the checked byte cast throw
            // OverflowException.
            XMayor = checked((byte)(X / 0x100));
            XMenor = checked((byte)(X - XMayor * 0x100));
            YMayor = checked((byte)(Y / 0x100));
            YMenor = checked((byte)(Y - YMayor * 0x100));

            // Dato1 gets the saved top bits joined with the new high byte, so 0x40 | 3 gives 0x43.
            // Dato3 gets only the high byte.
            Dato1 = (byte)((uint)tempDato1 | XMayor);
            Dato2 = XMenor;
            Dato3 = YMayor;
            Dato4 = YMenor;
        }

        /// <summary>
        /// Math.Round without a mode rounds to the nearest value, with ties going to the even
        /// number. For example, 101 * 5.08 = 513.08 gives 513.
        /// </summary>
        private int Convert_coorISORecord2ISOCard(int coorISORecord)
        {
            return checked((int)System.Math.Round(System.Math.Round(((double)coorISORecord * PIXEL_2_MM), 0)));
        }

        public Microsoft.VisualBasic.Collection Ordenamiento_YX(Microsoft.VisualBasic.Collection ColeccionMinucias)
        {
            // The order of these two calls matters: sorting by X only swaps neighbours that have
            // equal Y, so it depends on the Y pass having grouped them first.
            ColeccionMinucias = this.Ordenamiento_Y(ColeccionMinucias);
            ColeccionMinucias = this.Ordenamiento_X(ColeccionMinucias);

            return ColeccionMinucias;
        }

        /// <summary>
        /// This is a selection sort. Each pass takes the item with the lowest Y and removes it from
        /// the input, so the Collection passed in is left empty. Callers must use the returned
        /// Collection.
        /// </summary>
        public Microsoft.VisualBasic.Collection Ordenamiento_Y(Microsoft.VisualBasic.Collection ColeccionMinucias)
        {
            int CountMinucias = ColeccionMinucias.Count;
            int Indice;
            Microsoft.VisualBasic.Collection ColeccionOrdenada = new Microsoft.VisualBasic.Collection();
            int CantidadMinucias2 = 1;
            int j;
            for (j = CantidadMinucias2; j <= CountMinucias; j++)
            {
                Indice = this.HallarCoorYMinima(ColeccionMinucias);
                ColeccionOrdenada.Add(ColeccionMinucias[Indice], null, null, null);
                // Remove shifts the remaining one-based indexes down, so the next
                // HallarCoorYMinima call scans the shorter list from 1 again.
                ColeccionMinucias.Remove(Indice);
            }

            return ColeccionOrdenada;
        }

        public int HallarCoorYMinima(Microsoft.VisualBasic.Collection ColeccionMinucias)
        {
            int CoorYMenor = default(int);
            int Indice = 1;
            MinuciasISOCardNormal minucia = new MinuciasISOCardNormal();
            MinuciasISOCardNormal? tempMinucia = null;


            // With zero or one item it returns 1 without reading anything. Ordenamiento_Y never
            // calls it on an empty list.
            if (ColeccionMinucias.Count > 1)
            {
                minucia = (MinuciasISOCardNormal?)ColeccionMinucias[Indice] ?? default(MinuciasISOCardNormal);
                CoorYMenor = minucia.Y;

                int CantidadMinucias2 = 2;
                int countMinucias = ColeccionMinucias.Count;
                int i;
                for (i = CantidadMinucias2; i <= countMinucias; i++)
                {
                    tempMinucia = (MinuciasISOCardNormal?)ColeccionMinucias[i] ?? default(MinuciasISOCardNormal);
                    // The comparison is strict, so among equal Y values the earliest item wins.
                    // This keeps items with the same Y in their input order.
                    if (CoorYMenor > tempMinucia.Value.Y)
                    {
                        Indice = i;
                        CoorYMenor = tempMinucia.Value.Y;
                    }
                }
            }

            return Indice;
        }

        /// <summary>
        /// This is a bubble sort limited to neighbours with equal Y. After each swap it starts
        /// again from the front, and it stops after a pass with no swap. The result is ascending Y,
        /// with ties in ascending X.
        /// </summary>
        public Microsoft.VisualBasic.Collection Ordenamiento_X(Microsoft.VisualBasic.Collection ColeccionMinucias)
        {
            bool Cambio;
            MinuciasISOCardNormal minuciaActual = new MinuciasISOCardNormal();
            MinuciasISOCardNormal minuciaSiguiente = new MinuciasISOCardNormal();

            do
            {
                Cambio = false;

                // The loop bound is Count - 1 because each step reads items i and i + 1. Zero or
                // one item ends after a single empty pass.
                for (int i = 1; i < ColeccionMinucias.Count; i++)
                {
                    minuciaActual = (MinuciasISOCardNormal?)ColeccionMinucias[i] ?? default(MinuciasISOCardNormal);
                    minuciaSiguiente = (MinuciasISOCardNormal?)ColeccionMinucias[i + 1] ?? default(MinuciasISOCardNormal);

                    if (minuciaActual.Y == minuciaSiguiente.Y)
                    {
                        if (minuciaActual.X > minuciaSiguiente.X)
                        {
                            ColeccionMinucias = this.IntercambiarMinucias(ColeccionMinucias, i);
                            Cambio = true;
                            // The break is needed because IntercambiarMinucias returns a new
                            // Collection, so the pass restarts on it.
                            break;
                        }
                    }
                }
            } while (Cambio);

            return ColeccionMinucias;
        }

        /// <summary>
        /// Builds a new Collection with positions Indice and Indice + 1 exchanged. For example,
        /// with four items and Indice 2 the order becomes 1, 3, 2, 4.
        /// </summary>
        private Microsoft.VisualBasic.Collection IntercambiarMinucias(Microsoft.VisualBasic.Collection ColeccionMinucias, int Indice)
        {
            Microsoft.VisualBasic.Collection ColeccionTemporal = new Microsoft.VisualBasic.Collection();

            int i;
            int ei = ColeccionMinucias.Count;
            for (i = 1; i <= ei; i++)
            {
                if (i == Indice)
                    ColeccionTemporal.Add(ColeccionMinucias[i + 1], null, null, null);
                else if (i == Indice + 1)
                    ColeccionTemporal.Add(ColeccionMinucias[i - 1], null, null, null);
                else
                {
                    ColeccionTemporal.Add(ColeccionMinucias[i], null, null, null);
                }
            }

            return ColeccionTemporal;
        }

        /// <summary>
        /// Dado un template de huella devuelve su longitud en dos bytes
        /// </summary>
        /// <param name="Template"></param>
        /// <returns></returns>
        private byte[] LongitudTemplate(byte[] Template)
        {

            int ByteMenor;

            // The first byte is the length modulo 256 and the second is the length divided by 256.
            // For example, 300 gives [44, 1], with the low byte first.
            int ByteMayor = (Template.Length) / 256;
            ByteMenor = checked((int)Template.Length - (ByteMayor * 256));

            byte[] temp = new byte[2];
            temp[0] = checked((byte)ByteMenor);
            temp[1] = checked((byte)ByteMayor);

            return temp;
        }

        /// <summary>
        /// Inicio el proceso de extraer el primer template y el resto de los templates y almacenarlos en una coleccion
        /// (Alternativa a esta implementación es utilizar redim en un arreglo bidimensional)
        /// </summary>
        /// <param name="Template"></param>
        public Microsoft.VisualBasic.Collection DividirTemplates(byte[] Template)
        {
            byte[] tempISORecord = new byte[0];
            byte[] tempRestante = Template;
            Microsoft.VisualBasic.Collection ColeccionTemplates = new Collection();

            // The loop repeats while bytes remain. An entry with a zero length prefix is consumed
            // but adds nothing to the Collection.
            while (true)
            {
                if (this.HallarTemplateISORecord(ref tempISORecord, ref tempRestante))
                    ColeccionTemplates.Add(tempISORecord, null, null, null);

                if (tempRestante != null)
                    if (tempRestante.Length > 0)
                        continue;

                break;
            }

            return ColeccionTemplates;
        }

        /// <summary>
        /// Saca el template inicial y devuelve el resto
        /// </summary>
        /// <param name="tempISORecord"></param>
        /// <param name="tempRestante"></param>
        /// <returns></returns>
        private bool HallarTemplateISORecord(ref byte[] tempISORecord, ref byte[] tempRestante)
        {
            int longTemplate;
            byte[] templateEliminado = new byte[0];

            tempISORecord = templateEliminado;

            // A remainder shorter than two bytes cannot hold a prefix, so it is discarded and
            // parsing stops.
            if (tempRestante.Length < 2)
            {
                tempRestante = templateEliminado;
                return false;
            }

            // The length is read with the low byte first, matching LongitudTemplate. For example,
            // [44, 1] gives 300.
            longTemplate = checked(tempRestante[0] + (tempRestante[1] * 256));

            if (longTemplate > 0)
            {
                byte[] templateRecortado = new byte[longTemplate];
                // If the prefix promises more bytes than remain after it, Array.Copy throws
                // ArgumentException.
                System.Array.Copy(tempRestante, 2, templateRecortado, 0, longTemplate);
                tempISORecord = this.Convert_ISOCard2ISORecord(templateRecortado);
            }

            // Adding 2 skips the prefix as well, so the remainder starts right after this piece.
            longTemplate = checked(longTemplate + 2);

            if (longTemplate == tempRestante.Length)
                tempRestante = templateEliminado;
            else
            {
                // The new size works out to Length - longTemplate, exactly the bytes left after
                // this piece.
                byte[] templateRestante = new byte[tempRestante.Length - longTemplate];

                System.Array.Copy(tempRestante, longTemplate, templateRestante, 0, tempRestante.Length - longTemplate);
                tempRestante = templateRestante;
            }

            // Returning false for an empty result tells DividirTemplates not to add it to the
            // Collection.
            if (tempISORecord.Length == 0) return false;

            return true;
        }

        /// <summary>
        /// Realiza la conversion desde ISO Card al formato ISO Record
        /// </summary>
        /// <param name="Template"></param>
        /// <returns></returns>
        private byte[] Convert_ISOCard2ISORecord(byte[] Template)
        {
            // Any bytes left over after whole groups of five are ignored.
            int NumeroBytes = Template.Length / 5; //se obtiene la cantidad de minucias
            byte[] templateISORecord;

            int farray;
            int tarray;

            // The output is a 28-byte header, then six bytes per minutia, then two zero bytes at
            // the end. For example, 10 minutiae give 60 + 30 = 90 bytes.
            int arrayLength = checked(NumeroBytes * 6),
                ISORecordLength = arrayLength + 30;

            byte[] MinuciasISORecord = new byte[arrayLength];
            byte[] MinuciasISOCard = new byte[5];

            int i;
            int j = checked(NumeroBytes - 1);
            for (i = 0; (i <= j); i++)
            {
                tarray = checked(i * 6);
                farray = checked(i * 5);
                System.Array.Copy(Template, farray, MinuciasISOCard, 0, 5);
                // The conversion changes the buffer in place and returns the same array. Only five
                // bytes are copied into each six-byte slot, so the sixth byte of every minutia
                // stays zero.
                MinuciasISOCard = this.ConvertMinucia_ISOCard2ISORecord(MinuciasISOCard);
                System.Array.Copy(MinuciasISOCard, 0, MinuciasISORecord, tarray, 5);
            }

            templateISORecord = new byte[ISORecordLength];
            System.Array.Copy(MinuciasISORecord, 0, templateISORecord, 28, MinuciasISORecord.Length);

            // These header constants are fixed and do not depend on the input.
            templateISORecord[0] = 0x46;
            templateISORecord[1] = 0x4D;
            templateISORecord[2] = 0x52;
            templateISORecord[3] = 0x00;
            templateISORecord[4] = 0x20;
            templateISORecord[5] = 0x32;
            templateISORecord[6] = 0x30;
            templateISORecord[7] = 0x00;

            // The value stored is the real array length. For 90 bytes it stores 90, written as
            // bytes [0, 90] at offsets 10 and 11, with the high byte first, unlike the two-byte
            // prefix.
            int byteMayor = ISORecordLength / 256;
            int byteMenor = ISORecordLength - (byteMayor * 256);

            // Bytes 12, 13 and 23 to 26 are never assigned, so they stay zero.
            templateISORecord[8] = 0;
            templateISORecord[9] = 0;
            templateISORecord[10] = checked((byte)byteMayor);
            templateISORecord[11] = checked((byte)byteMenor);

            templateISORecord[14] = 0x01;
            templateISORecord[15] = 0xF4;

            templateISORecord[16] = 0x01;
            templateISORecord[17] = 0xF4;

            templateISORecord[18] = 0x00;
            templateISORecord[19] = 0xC5;

            templateISORecord[20] = 0x00;
            templateISORecord[21] = 0xC5;

            templateISORecord[22] = 0x01;

            // A count above 255 makes this checked cast throw OverflowException.
            templateISORecord[27] = checked((byte)NumeroBytes);

            return templateISORecord;
        }

        private byte[] ConvertMinucia_ISOCard2ISORecord(byte[] CargaUtil)
        {
            byte XMayor;
            byte XMenor;
            byte YMayor;
            byte YMenor;

            // The top two bits of the first byte are kept through the rescale, mirroring
            // ConvertMinucia_ISORecord2ISOCard.
            byte tempCargaUtil = checked((byte)(CargaUtil[0] & 0xc0));
            XMayor = checked((byte)(CargaUtil[0] & 0x3f));
            XMenor = CargaUtil[1];
            YMayor = checked((byte)(CargaUtil[2] & 0x3f));
            YMenor = CargaUtil[3];

            // Coordinates are rebuilt the same way as in the forward conversion and then divided
            // back down. For example, 1016 gives 200.
            int CoorX = (int)unchecked(XMayor * 0x100 + XMenor);
            CoorX = Convert_coorISOCard2ISORecord(CoorX);
            int Y = (int)unchecked(YMayor * 0x100 + YMenor);
            Y = Convert_coorISOCard2ISORecord(Y);

            XMayor = checked((byte)(CoorX / 0x100));
            XMenor = checked((byte)(CoorX - XMayor * 0x100));
            YMayor = checked((byte)(Y / 0x100));
            YMenor = checked((byte)(Y - YMayor * 0x100));

            CargaUtil[0] = (byte)(tempCargaUtil | XMayor);
            CargaUtil[1] = XMenor;
            CargaUtil[2] = YMayor;
            CargaUtil[3] = YMenor;

            return CargaUtil;
        }

        /// <summary>
        /// This is the inverse of Convert_coorISORecord2ISOCard, with the same rounding. For
        /// example, 513 / 5.08 = 100.98 gives 101, so the earlier example returns to its starting
        /// value.
        /// </summary>
        private int Convert_coorISOCard2ISORecord(int coorISOCard)
        {
            return checked((int)System.Math.Round(System.Math.Round(((double)coorISOCard / PIXEL_2_MM), 0)));
        }
    }
}
