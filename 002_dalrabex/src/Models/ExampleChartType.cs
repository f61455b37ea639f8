/*
 * Three chart kinds; unassigned values make them zero, one and two.
 */
namespace dalrabex.models;

public enum ExampleChartType
{
    Simple,
    Series,
    Dynamic
}
