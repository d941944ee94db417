/*
 * Maps a project path to a matching installation path string.
 */
using System;


namespace LansaLio
{
    interface IProjectMatcher
    {
        String bravozaPath(String projectPath);
    }
}
