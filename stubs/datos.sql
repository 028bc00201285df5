-- Sample data of one faculty for the SQL Server stand-in, loaded into PostgreSQL by
-- scripts/servicios.sh with the current term: psql -v ciclo=... -v periodo=...; the term's dates follow
-- from them. It meets stubs/Zaltano/datos.json so that every process can be seen working.
INSERT INTO dbo.Facultad VALUES ('FACULTAD-DE-INGENIERIA', '24', 0);

INSERT INTO dbo.Carreras VALUES ('ICO'), ('IME');
INSERT INTO dbo.PlanesEstudios VALUES ('ICO', '2013', 0), ('ICO', '2018', 1), ('IME', '2018', 1);
INSERT INTO dbo.Materias VALUES
    ('I101', 'INGLES I', '4'), ('I102', 'INGLES II', '4'), ('I103', 'INGLES III', '4'), ('M201', 'CALCULO I', '1');
INSERT INTO dbo.MateriasxPlanEstudio VALUES
    ('ICO', '2018', 'I101'), ('ICO', '2018', 'I102'), ('ICO', '2018', 'I103'), ('ICO', '2018', 'M201'),
    ('IME', '2018', 'I101');
INSERT INTO dbo.CiclosEscolares VALUES (:'ciclo', :'periodo',
    (split_part(:'ciclo', '-', CASE :'periodo' WHEN 'S1' THEN 1 ELSE 2 END) || CASE :'periodo' WHEN 'S1' THEN '-08-03' ELSE '-01-19' END)::date,
    (split_part(:'ciclo', '-', CASE :'periodo' WHEN 'S1' THEN 1 ELSE 2 END) || CASE :'periodo' WHEN 'S1' THEN '-12-11' ELSE '-06-05' END)::date);

INSERT INTO dbo.salones (clave_salon, nombre, capacidad, ubicacion, tipo_aula, activa, control_de_acceso) VALUES
    ('A1', 'AULA A1', 40, 'EDIFICIO A', 1, 1, 0), ('A2', 'AULA A2', 40, 'EDIFICIO A', 1, 1, 0),
    ('B1', 'AULA B1', 30, 'EDIFICIO B', 1, 1, 0);
INSERT INTO dbo.Profesores (rpe_profesor, nombre, apellido_paterno, apellido_materno, sexo) VALUES
    ('0', 'SIN', 'PROFESOR', 'ASIGNADO', 'F'), ('123', 'ANA', 'GARCIA', 'RUIZ', 'F'), ('200', 'LUIS', 'MORA', 'DIAZ', 'M');

-- English groups of the term: I101-01 stays, I101-02 changes its hours in ZALTANO, I102-01 is gone
-- from ZALTANO, I102-03 has no student; M201-01 is another subject.
INSERT INTO dbo.ProfesoresMateriasHorario
    (rpe_profesor, clave_materia, clave_grupo, clave_ciclo_escolar, periodo, clave_salon, dias, hora_inicio, hora_final, clave_materia_estatus, modular) VALUES
    ('123', 'I101', '01', :'ciclo', :'periodo', 'A1', '135', '07.00', '09.00', 1, 0),
    ('200', 'I101', '02', :'ciclo', :'periodo', 'A2', '24', '09.00', '11.00', 1, 0),
    ('123', 'I102', '01', :'ciclo', :'periodo', 'A1', '24', '07.00', '09.00', 1, 0),
    ('200', 'I102', '03', :'ciclo', :'periodo', 'B1', '6', '10.00', '12.00', 1, 0),
    ('200', 'M201', '01', :'ciclo', :'periodo', 'B1', '1', '08.00', '10.00', 1, NULL);

-- A001 stays in I101-01, A002 is enrolled, A003 moves to I101-02, A004's CALCULO I clashes with
-- I101-01, A005 has no group in ZALTANO and is un-enrolled, A006 has nothing anywhere.
INSERT INTO dbo.AlumnosCarreras VALUES
    ('A001', 'ICO', '2018', '2023', 1), ('A002', 'ICO', '2018', '2023', 1), ('A003', 'ICO', '2018', '2024', 1),
    ('A004', 'ICO', '2018', '2024', 1), ('A005', 'IME', '2018', '2022', 1), ('A006', 'IME', '2018', '2022', 1);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, clave_grupo, clave_materia, clave_ciclo_escolar, periodo, activo) VALUES
    ('A001', '01', 'I101', :'ciclo', :'periodo', 1), ('A003', '01', 'I101', :'ciclo', :'periodo', 1),
    ('A004', '01', 'M201', :'ciclo', :'periodo', 1), ('A005', '01', 'I102', :'ciclo', :'periodo', 1);
INSERT INTO dbo.AlumnosPre_Inscripciones VALUES ('A002', :'ciclo', :'periodo', 'I101', 2, 1);
