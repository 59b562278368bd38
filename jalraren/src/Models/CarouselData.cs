/*
 * One carousel entry: a type, its parameter array, a language, an image URL and a Sort value used
 * for ordering.
 */
using System;

namespace jalraren.Models
{
    public class CarouselData
    {
        public string Type { get; set; }
        public string[] ParameterArray { get; set; }
        public string Language { get; set; }
        public string ImageUrl { get; set; }
        public int Sort { get; set; }
    }
}
